// Names of indexes of XML_DB.g_lis_GV_I, used as list indexes without a cast.
public class E_GV
{
	public const int Sel_Car	= 33;	// selected car
}
