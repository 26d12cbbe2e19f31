/*
 * Drives the weapon shop screen for the currently selected car. Tab and sub-tab click handlers
 * store a category pair in g_n_WeaponDeal_Sel_One/Two and call WeaponDetail_Display with a
 * sequence number read from the car's record; the arrow handler steps a per-category browse index
 * and then redisplays. WeaponDetail_Display rebuilds control visibility, chooses equip mode or buy
 * mode from ownership, fills the description labels from '_'-separated content strings, and loads
 * preview textures from Resources. Show_WD_Missile_Detail_Info fills the primary panel for a
 * launcher and sets the three rocket sub-tab buttons passive or active from flags in that
 * launcher's content. Every car lookup goes through XML_DB indexed by the CAR_SEL global, so that
 * global must point at a valid car before any handler runs.
 */
using UnityEngine;
using iGUI;
using System;


public partial class iGUICode_World : MonoBehaviour {

/// <summary>
/// Renders one item, given by category _Top (values 0 to 3 are handled), sub-category _Child and
/// index _Seq within that list. It first resets the controls it touches, so repeated calls carry
/// over only textures and label texts that a later branch does not rewrite.
/// </summary>
void WeaponDetail_Display(int _Top, int _Child, int _Seq)
	{
		string mMsg, mContent, mModel, mImage ;
		string[] VAL ;

		// Every tab button goes back to its normal look; the branch at the end gives only the
		// active tab its hover look.
		button113.style.normal.background = button113.style.onNormal.background;
		button114.style.normal.background = button114.style.onNormal.background;
		button115.style.normal.background = button115.style.onNormal.background;
		button116.style.normal.background = button116.style.onNormal.background;
		button117.style.normal.background = button117.style.onNormal.background;
		button118.setEnabled(false);
		button119.setEnabled(false);
		button120.setEnabled(false);

		button124.setEnabled(false);
		button125.setEnabled(false);
		button126.setEnabled(false);
		button127.setEnabled(false);
		button128.setEnabled(false);

		label155.setEnabled(false);
		label156.setEnabled(false);
		label157.setEnabled(false);

		// After these toggles, the primary preview (image236, image237, label155) and both arrows
		// (image234, image235) are shown. The secondary panel (image238, image239, label156), the
		// equip button126, both buy buttons and label157 are hidden. Later branches re-enable what
		// the current item needs.
		image236.setEnabled (false);
		image237.setEnabled (false);
		image238.setEnabled (false);
		image239.setEnabled (false);

		image236.setEnabled (true);
		image237.setEnabled (true);
		label155.setEnabled(true);
		
		image238.setEnabled (false);
		image239.setEnabled (false);
		label156.setEnabled(false);
		
		image234.setEnabled (true);
		image235.setEnabled (true);
		button126.setEnabled (false);
		
		button127.setEnabled (false);
		button128.setEnabled (false);
		label157.setEnabled (false);

		// Equip mode applies when the selected car already has this item or when _Seq is 0, so the
		// first item of each list never enters buy mode.
		if( XML_DB.WeaponDetail_Buy_Check( XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue, _Top, _Child, _Seq ) 
		 || _Seq == 0 )
		{
			if( _Top == 0 )		//Missile
			{
				// button126 is offered only when the shown item differs from the one stored for
				// the car in that slot, so the currently stored item shows no button.
				if( _Seq != XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Launcher )
					button126.setEnabled (true);
			}
			else if( _Top == 1 )
			{
				// Each rocket check pairs one _Child with its own stored field, so for a given
				// _Child at most one condition can enable the button.
				if( _Seq != XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_SRKM_Ground && _Child == 0 )
					button126.setEnabled (true);
				if( _Seq != XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_SRKM_Sky && _Child == 1 )
					button126.setEnabled (true);
				if( _Seq != XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_LRKM_Ground && _Child == 2 )
					button126.setEnabled (true);
				if( _Seq != XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_LRKM_Sky && _Child == 3 )
					button126.setEnabled (true);
				if( _Seq != XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_AntiM_Ground && _Child == 4 )
					button126.setEnabled (true);
				if( _Seq != XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_AntiM_Sky && _Child == 5 )
					button126.setEnabled (true);
			}
			else if( _Top == 2 )
			{
				if( _Seq != XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Gun )
					button126.setEnabled (true);
			}
			else if( _Top == 3 )
			{
				if( _Seq != XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Mine )
					button126.setEnabled (true);
			}
		}
		else	//buy mode
		{
			// Both buy buttons are shown even when they are unaffordable; passive keeps them
			// visible but inert until the balance checks below free them.
			int nPrice = XML_DB.Get_WeaponDetail_Price( _Top, _Child, _Seq );

			button127.passive = true;
			button128.passive = true;
			button127.setEnabled (true);
			button128.setEnabled (true);
			label157.setEnabled (true);
			
			// "c0" formats the price as currency with no decimal places in the current culture.
			button127.label.text = XML_Get_ITEM_Text( "button127", 0  ) + "\n( " + nPrice.ToString("c0") + " )" ;
			// The second option costs half the money, rounded down by integer division, plus 5 DIA
			// per sequence step; for nPrice 1000 and _Seq 3 it asks 500 money and 15 DIA.
			button128.label.text = XML_Get_ITEM_Text( "button128", 0  ) + "\n( "
				+ (nPrice/2).ToString("c0") + "  &  ADc: " + (5*_Seq).ToString() + " )" ;
						
			if( XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue >= nPrice )
			{
				button127.passive = false;
			}
			// Both balances must cover the split price; enough money alone does not free
			// button128.
			if( XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue >= (nPrice/2) && XML_DB.g_lis_GV_I[LIST_GLOBAL_I.DIA].nValue >=(5*_Seq))
			{
				button128.passive = false;
			}
		}

		// image234 is the backward arrow (its click steps by -1), so it is hidden on the first
		// item.
		if( _Seq == 0 )
		{
			image234.setEnabled (false);
		}
		int nItem_Size = XML_DB.Get_WeaponDetail_Item_Size(_Top,_Child) ;
		
		// With 5 items, _Seq 4 gives 4+1 >= 5, so the forward arrow is hidden on the last item.
		if( _Seq+1 >= nItem_Size )
		{
			image235.setEnabled (false);
		}

		if( _Top == 0 )
		{
			// The active tab keeps its hover background as a selected marker.
			button113.style.normal.background = button113.style.onHover.background;
			Show_WD_Missile_Detail_Info( _Top, _Child, _Seq );
		}
		else if( _Top == 1 )
		{
			button114.style.normal.background = button114.style.onHover.background;
			// Only the rocket category shows the sub-tab buttons; which of them respond is decided
			// by the launcher passed to Show_WD_Missile_Detail_Info below.
			button118.setEnabled (true);
			button119.setEnabled (true);
			button120.setEnabled (true);

			button118.style.normal.background = button118.style.onNormal.background;
			button119.style.normal.background = button119.style.onNormal.background;
			button120.style.normal.background = button120.style.onNormal.background;

			if( _Child == 0 )		//S-R KM (Ground)
			{
				button118.style.normal.background = button118.style.onHover.background;
				// Only children 0 to 2 set a bonus texture here; for children 3 to 5, image239
				// keeps whatever texture it last had.
				image239.image = (Texture)Resources.Load( "shop/bonus_rocket"  ) ;
			}
			else if( _Child ==1 )	//S-R KM (Sky)
			{
				button119.style.normal.background = button119.style.onHover.background;
				image239.image = (Texture)Resources.Load( "shop/bonus_rocket_sky"  ) ;
			}
			else if( _Child == 2 )	//L-R KM (Ground)
			{
				button120.style.normal.background = button120.style.onHover.background;
				image239.image = (Texture)Resources.Load( "shop/bonus_rocket_zeus"  ) ;
			}
			
			image238.setEnabled (true);
			image239.setEnabled (true);
			label156.setEnabled (true);

			// The primary panel shows the car's stored launcher, not the rocket. This call also
			// sets the passive state of button118 to button120 from that launcher's flags.
			Show_WD_Missile_Detail_Info(0,0,XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Launcher );


			mMsg = XML_Get_ITEM_Text( "label155", 0  ) + "  "
				+ XML_DB.Get_WeaponDetail_Model( _Top, _Child, _Seq ) + "\n"
					+ XML_Get_ITEM_Text( "label155", 1  ) + "\n";
			mContent = XML_DB.Get_WeaponDetail_Content( _Top, _Child, _Seq );
			VAL = mContent.Split( '_' ) ;

			// Content needs at least three '_'-separated fields. "a_b_c" adds three lines labelled
			// by texts 10, 11 and 12, while fewer fields skip the block.
			if( VAL.Length >= 3 )
			{
				mModel = VAL[0] ;
				mMsg += XML_Get_ITEM_Text( "label155", 10  ) + "  " + mModel+"\n" ;
				mModel = VAL[1] ;
				mMsg += XML_Get_ITEM_Text( "label155", 11  ) + "  " + mModel+"\n" ;
				mModel = VAL[2] ;
				mMsg += XML_Get_ITEM_Text( "label155", 12  ) + "  " + mModel+"\n" ;
			}
			mMsg += "=================================\n";
			mMsg += XML_Get_ITEM_Text( "label155", 13  ) + "\n";
			// The description text is chosen per child; for example, _Child 2 reads text 112.
			mMsg += XML_Get_ITEM_Text( "label155", 110+_Child  ) + "\n";
			
			// The rocket description goes to the secondary panel, while label155 keeps the
			// launcher text.
			label156.label.text = mMsg;
		}
		else if( _Top == 2 )
		{
			button115.style.normal.background = button115.style.onHover.background;
			
			mMsg = XML_Get_ITEM_Text( "label155", 0  ) + "  "
				+ XML_DB.Get_WeaponDetail_Model( _Top, _Child, _Seq ) + "\n"
					+ XML_Get_ITEM_Text( "label155", 1  ) + "\n";
			mContent = XML_DB.Get_WeaponDetail_Content( _Top, _Child, _Seq );
			VAL = mContent.Split( '_' ) ;
			
			mMsg += "=================================\n";
			mMsg += XML_Get_ITEM_Text( "label155", 13  ) + "\n";
			mMsg += XML_Get_ITEM_Text( "label155", 120  ) + "\n";
			
			label155.label.text = mMsg;
			// For _Top 2, _Child 0, _Seq 3 this loads "weap/weap_2_0_3"; the secondary image below
			// appends "_B" to the same name.
			mImage =  "weap_"+_Top+"_"+_Child+"_"+_Seq ;
			image237.image = (Texture)Resources.Load( "weap/"+mImage  ) ;
			
			mMsg = XML_Get_ITEM_Text( "label155", 1  ) + "\n";
			// Only the sixth field is shown for guns, and only when the content has at least six
			// fields.
			if( VAL.Length >= 6 )
			{
				mModel = VAL[5] ;
				mMsg += XML_Get_ITEM_Text( "label155", 12  ) + "  " + mModel+"\n" ;
			}
			label156.label.text = mMsg;
			mImage =  "weap_"+_Top+"_"+_Child+"_"+_Seq+"_B" ;
			image239.image = (Texture)Resources.Load( "weap/"+mImage  ) ;
			
			image238.setEnabled (true);
			image239.setEnabled (true);
			label156.setEnabled (true);
		}
		else if( _Top == 3 )
		{
			button117.style.normal.background = button117.style.onHover.background;
			
			// These repeat the visibility set at the top, so mines show only the primary panel.
			image236.setEnabled (true);
			image237.setEnabled (true);
			label155.setEnabled(true);
			
			image238.setEnabled (false);
			image239.setEnabled (false);
			label156.setEnabled(false);
			
			mMsg = XML_Get_ITEM_Text( "label155", 0  ) + "  "
				+ XML_DB.Get_WeaponDetail_Model( _Top, _Child, _Seq ) + "\n"
					+ XML_Get_ITEM_Text( "label155", 1  ) + "\n";
			mContent = XML_DB.Get_WeaponDetail_Content( _Top, _Child, _Seq );
			// Mine content is appended whole, without splitting on '_'.
			mMsg += XML_Get_ITEM_Text( "label155", 12  ) + "  " + mContent+"\n" ;
			
			mMsg += "=================================\n";
			mMsg += XML_Get_ITEM_Text( "label155", 13  ) + "\n";
			mMsg += XML_Get_ITEM_Text( "label155", 130  ) + "\n";
			
			label155.label.text = mMsg;
			mImage =  "weap_"+_Top+"_"+_Child+"_"+_Seq ;
			image237.image = (Texture)Resources.Load( "weap/"+mImage  ) ;
		}
	}

/// <summary>
/// Builds the launcher description in label155 and loads its image into image237. It is called
/// directly for category 0 and for the car's stored launcher while a rocket is shown.
/// </summary>
void Show_WD_Missile_Detail_Info( int _Top, int _Child, int _Seq  )
{
	string mMsg = XML_Get_ITEM_Text( "label155", 0  ) + "  "
		+ XML_DB.Get_WeaponDetail_Model( _Top, _Child, _Seq ) + "\n"
			+ XML_Get_ITEM_Text( "label155", 1  ) + "\n";
	string mContent, mImage;
	string[] VAL ;
	mContent = XML_DB.Get_WeaponDetail_Content( _Top, _Child, _Seq );
	// All three rocket sub-tabs start passive; only fields equal to "1" make one active. Content
	// with fewer than four fields leaves all three passive.
	button118.passive = true;
	button119.passive = true;
	button120.passive = true;

	VAL = mContent.Split( '_' ) ;
	// For example, "1_0_1_x" activates button118 and button120 and adds texts 2 and 4. The fourth
	// field must be present but is not read.
	if( VAL.Length >= 4 )
	{
		mContent = VAL[0] ;
		if( mContent == "1" )
		{
			mMsg += XML_Get_ITEM_Text( "label155", 2  ) + "\n" ;
			button118.passive = false;
		}
		mContent = VAL[1] ;
		if( mContent == "1" )
		{
			mMsg += XML_Get_ITEM_Text( "label155", 3  ) + "\n" ;
			button119.passive = false;
		}
		mContent = VAL[2] ;
		if( mContent == "1" )
		{
			mMsg += XML_Get_ITEM_Text( "label155", 4  ) + "\n" ;
			button120.passive = false;
		}
	}
	
	mMsg += "=================================\n";
	mMsg += XML_Get_ITEM_Text( "label155", 13  ) + "\n";
	mMsg += XML_Get_ITEM_Text( "label155", 100  ) + "\n";
	
	label155.label.text = mMsg;
	mImage =  "weap_"+_Top+"_"+_Child+"_"+_Seq ;
	image237.image = (Texture)Resources.Load( "weap/"+mImage  ) ;
}

/// <summary>
/// Switches to the weapon container (container36) and applies the car's stored colour when it is
/// not -1. It then shows the car's stored launcher; the earlier (0,0,0) render is overwritten by
/// the final call.
/// </summary>
public void button99_ClickUp(iGUIButton caller){
	XML_DB.SndEffect_Play( 0 );

	CarDetail_Display_Update(7);
	CarDetail_Sel_Reset();
	container33.setEnabled(false);
	container35.setEnabled(false);
	container36.setEnabled(true);
	if( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nColor != -1 )
	{
		Change_Car_Skin( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nColor );
	}
	WeaponDetail_Display( 0, 0, 0 );
	g_n_WeaponDeal_Sel_One = 0;
	g_n_WeaponDeal_Sel_Two = 0;
	int nSeq = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Launcher;
	WeaponDetail_Display( g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, nSeq );   
}

/// <summary>
/// The tab handlers share one pattern: reset the car-detail selection, store the category pair,
/// then display the item stored for the car in that slot.
/// </summary>
public void button113_ClickUp(iGUIButton caller){
	XML_DB.SndEffect_Play( 0 );
	
	CarDetail_Sel_Reset();
	g_n_WeaponDeal_Sel_One = 0;
	g_n_WeaponDeal_Sel_Two = 0;
	int nSeq = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Launcher;
	WeaponDetail_Display( g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, nSeq );   
}
public void button114_ClickUp(iGUIButton caller){
	XML_DB.SndEffect_Play( 0 );
	
	CarDetail_Sel_Reset();
	g_n_WeaponDeal_Sel_One = 1;
	g_n_WeaponDeal_Sel_Two = 0;
	int nSeq = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_SRKM_Ground;
	WeaponDetail_Display( g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, nSeq );   
}
public void button115_ClickUp(iGUIButton caller){
	XML_DB.SndEffect_Play( 0 );
	
	CarDetail_Sel_Reset();
	g_n_WeaponDeal_Sel_One = 2;
	g_n_WeaponDeal_Sel_Two = 0;
	int nSeq = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Gun;
	WeaponDetail_Display( g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, nSeq );    
}
/// <summary>
/// Only plays the sound; no category is selected and nothing is redisplayed.
/// </summary>
public void button116_ClickUp(iGUIButton caller){
	XML_DB.SndEffect_Play( 0 );
}
public void button117_ClickUp(iGUIButton caller){
	XML_DB.SndEffect_Play( 0 );
	
	CarDetail_Sel_Reset();
	g_n_WeaponDeal_Sel_One = 3;
	g_n_WeaponDeal_Sel_Two = 0;
	int nSeq = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Mine;
	WeaponDetail_Display( g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, nSeq );    
}

/// <summary>
/// Selects the same pair as button114, the first rocket sub-category.
/// </summary>
public void button118_ClickUp(iGUIButton caller){
	XML_DB.SndEffect_Play( 0 );
	
	CarDetail_Sel_Reset();
	g_n_WeaponDeal_Sel_One = 1;
	g_n_WeaponDeal_Sel_Two = 0;
	int nSeq = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_SRKM_Ground;
	WeaponDetail_Display( g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, nSeq );    
}
public void button119_ClickUp(iGUIButton caller){
	XML_DB.SndEffect_Play( 0 );
	
	CarDetail_Sel_Reset();
	g_n_WeaponDeal_Sel_One = 1;
	g_n_WeaponDeal_Sel_Two = 1;
	int nSeq = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_SRKM_Sky;
	WeaponDetail_Display( g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, nSeq );   
}
public void button120_ClickUp(iGUIButton caller){
	XML_DB.SndEffect_Play( 0 );
	
	CarDetail_Sel_Reset();
	g_n_WeaponDeal_Sel_One = 1;
	g_n_WeaponDeal_Sel_Two = 2;
	int nSeq = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_LRKM_Ground;
	WeaponDetail_Display( g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, nSeq );    
}
public void button121_ClickUp(iGUIButton caller){
	XML_DB.SndEffect_Play( 0 );
	
	CarDetail_Sel_Reset();
	g_n_WeaponDeal_Sel_One = 1;
	g_n_WeaponDeal_Sel_Two = 3;
	int nSeq = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_LRKM_Sky;
	WeaponDetail_Display( g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, nSeq );   
}
public void button122_ClickUp(iGUIButton caller){
	XML_DB.SndEffect_Play( 0 );
	
	CarDetail_Sel_Reset();
	g_n_WeaponDeal_Sel_One = 1;
	g_n_WeaponDeal_Sel_Two = 4;
	int nSeq = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_AntiM_Ground;
	WeaponDetail_Display( g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, nSeq );     
}
/// <summary>
/// Unlike the other sub-tab handlers, this one renders (1,5,0) before the stored item; the second
/// call sets the final state.
/// </summary>
public void button123_ClickUp(iGUIButton caller){
	XML_DB.SndEffect_Play( 0 );
	
	CarDetail_Sel_Reset();
	WeaponDetail_Display( 1, 5, 0 );
	g_n_WeaponDeal_Sel_One = 1;
	g_n_WeaponDeal_Sel_Two = 5;
	int nSeq = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_L_Rocket_AntiM_Sky;
	WeaponDetail_Display( g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, nSeq );   
}

/// <summary>
/// Steps the browse index stored on the car for the current category by one. A negative _Dir steps
/// back and any other value steps forward, clamped to the range 0 to item count minus 1, and the
/// item is then redisplayed. The index lives in the nWD_Sel_* fields, apart from the nWD_L_* fields
/// the tab handlers display, so a step starts from the stored browse index and not from the _Seq
/// last shown.
/// </summary>
void WeaponDetail_Select_Arrow( int _Dir )
{
	int nGoalSeq = 0;
	int nGoalMax;
	int nOne = g_n_WeaponDeal_Sel_One;
	int nTwo = g_n_WeaponDeal_Sel_Two;
	
	nGoalMax = 0;
	// nGoalMax is the item count for the current pair and serves as the exclusive upper bound of
	// the index.
	nGoalMax = XML_DB.Get_WeaponDetail_Item_Size(nOne,nTwo) ;

	if( nOne == 0 )	//"Launcher"
	{
		if( _Dir <0 )
		{
			XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Launcher -- ;
			
			if( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Launcher < 0 )
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Launcher = 0 ;
			}
		}
		else
		{
			XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Launcher ++ ;
			
			// With 4 items and the index at 3, stepping forward gives 4, which is clamped back to
			// 3.
			if( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Launcher >= nGoalMax )
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Launcher = nGoalMax-1 ;
			}
		}
		nGoalSeq = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Launcher ;
		// Launcher and gun steps also update the car model through Change_Car_MLauncher and
		// Change_Car_Gun; rocket and mine steps only redisplay.
		Change_Car_MLauncher( nGoalSeq ); 
	}
	else if( nOne == 1 )  //"Rocket Launcher"
	{
		// An nTwo outside 0 to 5 matches no case and leaves nGoalSeq at 0.
		switch( nTwo )
		{
		case 0://S-Rocket-KM (Ground)
			if( _Dir <0 )
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_SRKM_Ground -- ;
				
				if( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_SRKM_Ground < 0 )
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_SRKM_Ground = 0 ;
				}
			}
			else
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_SRKM_Ground ++ ;
				if( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_SRKM_Ground >= nGoalMax )
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_SRKM_Ground = nGoalMax-1 ;
				}
			}
			nGoalSeq = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_SRKM_Ground ;
			break;
			
		case 1://S-Rocket-KM (Sky)
			if( _Dir <0 )
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_SRKM_Sky -- ;
				
				if( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_SRKM_Sky < 0 )
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_SRKM_Sky = 0 ;
				}
			}
			else
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_SRKM_Sky ++ ;
				if( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_SRKM_Sky >= nGoalMax )
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_SRKM_Sky = nGoalMax-1 ;
				}
			}
			nGoalSeq = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_SRKM_Sky ;
			
			break;
		case 2://L-Rocket-KM (Ground)
			if( _Dir <0 )
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_LRKM_Ground -- ;				
				if( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_LRKM_Ground < 0 )
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_LRKM_Ground = 0 ;
				}
			}
			else
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_LRKM_Ground ++ ;
				if( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_LRKM_Ground >= nGoalMax )
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_LRKM_Ground = nGoalMax-1 ;
				}
			}
			nGoalSeq = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_LRKM_Ground ;
			
			break;
		case 3://L-Rocket-KM (Sky)
			if( _Dir <0 )
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_LRKM_Sky -- ;				
				if( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_LRKM_Sky < 0 )
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_LRKM_Sky = 0 ;
				}
			}
			else
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_LRKM_Sky ++ ;
				if( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_LRKM_Sky >= nGoalMax )
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_LRKM_Sky = nGoalMax-1 ;
				}
			}
			nGoalSeq = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_LRKM_Sky ;
			
			break;
		case 4://Rocket-Anti-M (Ground)
			if( _Dir <0 )
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_AntiM_Ground -- ;
				
				if( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_AntiM_Ground < 0 )
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_AntiM_Ground = 0 ;
				}
			}
			else
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_AntiM_Ground ++ ;
				if( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_AntiM_Ground >= nGoalMax )
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_AntiM_Ground = nGoalMax-1 ;
				}
			}
			nGoalSeq = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_AntiM_Ground ;
			
			break;
		case 5://Rocket-Anti-M (Sky)
			if( _Dir <0 )
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_AntiM_Sky -- ;
				
				if( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_AntiM_Sky < 0 )
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_AntiM_Sky = 0 ;
				}
			}
			else
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_AntiM_Sky ++ ;
				if( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_AntiM_Sky >= nGoalMax )
				{
					XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_AntiM_Sky = nGoalMax-1 ;
				}
			}
			nGoalSeq = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Rocket_AntiM_Sky ;
			break;
		}
	}
	else if( nOne == 2 ) // "Machine Gun"
	{
		if( _Dir <0 )
		{
			XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Gun -- ;
			
			if( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Gun < 0 )
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Gun = 0 ;
			}
		}
		else
		{
			XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Gun ++ ;
			
			if( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Gun >= nGoalMax )
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Gun = nGoalMax-1 ;
			}
		}
		nGoalSeq = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Gun ;
		Change_Car_Gun( nGoalSeq );
	}
	else if( nOne == 3 ) // "Mine"
	{
		if( _Dir <0 )
		{
			XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Mine -- ;
			
			if( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Mine < 0 )
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Mine = 0 ;
			}
		}
		else
		{
			XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Mine ++ ;
			
			if( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Mine >= nGoalMax )
			{
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Mine = nGoalMax-1 ;
			}
		}
		nGoalSeq = XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nWD_Sel_Mine ;
	}
	// If nOne is outside 0 to 3, no branch runs and the first item (sequence 0) of the current
	// pair is shown.
	WeaponDetail_Display( g_n_WeaponDeal_Sel_One, g_n_WeaponDeal_Sel_Two, nGoalSeq);
}
/// <summary>
/// Backward arrow: steps the browse index down by one. WeaponDetail_Display hides this image on the
/// first item.
/// </summary>
public void image234_Click (iGUIImage caller)
	{
		XML_DB.SndEffect_Play( 0 ); 
		WeaponDetail_Select_Arrow( -1 );
	}
}
