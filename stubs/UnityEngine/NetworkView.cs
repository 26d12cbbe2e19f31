// Stand-in for Unity's NetworkView component: RPC(name, mode, args) calls
// the [RPC] method 'name' on the components of the object with the same path ("Root/Child") in the other processes.
namespace UnityEngine
{
	public partial class NetworkView : Behaviour
	{
		public void RPC(string name, RPCMode mode, params object[] args) { Network.Send(this, name, mode, args); }
	}
}
