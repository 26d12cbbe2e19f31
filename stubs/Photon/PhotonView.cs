// Stand-in for Photon PUN's PhotonView component and Photon.MonoBehaviour (the base of PhotonCore).
// RPC(name, target, args) calls the [PunRPC] method 'name' on the components of the object with the same
// path ("Root/Child") in the other players' processes of the room; PhotonTargets.All runs it here at once too.
using UnityEngine;

public partial class PhotonView : MonoBehaviour
{
	/// <summary>
	/// Addressed by object path here; PUN addresses by view ID.
	/// </summary>
	public void RPC(string methodName, PhotonTargets target, params object[] parameters) { PhotonNetwork.RPC(this, methodName, target, parameters); }
}

namespace Photon
{
	public partial class MonoBehaviour : UnityEngine.MonoBehaviour
	{
	}
}
