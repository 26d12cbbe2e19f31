// Values of the cross-promotion pictures of gpic. (Not in a file "GPIC.cs":
// case-insensitive file systems take that for gpic.cs.)
public class GPIC
{
	/// <summary>
	/// MEDIAN is 1, and there is no zero member, so default(E_BUTTON_POS) has no name.
	/// </summary>
	public enum E_BUTTON_POS { MEDIAN = 1 }		// gpic.Get_b_Visible_ADV: the picture is shown
}
