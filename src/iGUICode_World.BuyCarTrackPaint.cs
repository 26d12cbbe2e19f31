/*
 * Runs the shop actions for a car's colour, the selected car and the selected scene. Each method
 * either refreshes purchase buttons from stored prices and current balances, or, on a buy action,
 * checks balances, deducts them, unlocks or applies the item and saves. Prices are '_'-separated
 * strings on XML_DB records and are parsed with int.Parse. All three methods read and change the
 * balances in XML_DB.g_lis_GV_I. Car_Action and Scene_Action end their buy branch by calling
 * themselves with the ACT_SHOW value, so the buttons show the new lock state and balances, and
 * then update the money label.
 */
using UnityEngine;
using iGUI;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class iGUICode_World : MonoBehaviour 
{
	/// <summary>
	/// Works on the car at index g_lis_GV_I[CAR_SEL]. _Act 0 refreshes button95's label and
	/// clickability, _Act 1 tries the purchase, and any other value does nothing.
	/// </summary>
	private void Car_Color_Action (int _Act)
	{
		if( _Act == 0 )
		{
			// XML_Get_ITEM_Text supplies the base caption, and the price line is appended after a
			// newline below.
			string 	str = XML_Get_ITEM_Text( "button95" , 0 );
			// strColor_P holds two integers joined by '_', so "5000_10" gives nPriceG 5000 and
			// nPriceD 10. A string without '_' makes sParts[1] throw IndexOutOfRangeException, and
			// a non-numeric part makes int.Parse throw FormatException.
			string 	sct_P = XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].strColor_P;
			string[] sParts = sct_P.Split( '_' );
			int		nPriceG = int.Parse( sParts[ 0 ] );
			int		nPriceD = int.Parse( sParts[ 1 ] );
			
			// "c0" formats nPriceG as currency in the current culture with no decimals. The second
			// price is appended as its raw text, after the separator text held in
			// g_lis_BaseValue_S[70].
			button95.label.text = str + "\n" + nPriceG.ToString("c0") + XML_DB.g_lis_BaseValue_S[70].sValue + sParts[ 1 ];
			
			// The button stays passive unless both the MONEY and DIA balances cover their prices;
			// equality is enough, so a balance of 5000 against a price of 5000 counts as
			// affordable.
			if( XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue >= nPriceG &&
			XML_DB.g_lis_GV_I[LIST_GLOBAL_I.DIA].nValue >= nPriceD )
			{
				button95.passive = false;
			}
			else
			{
				button95.passive = true;
			}
		}
		
		if( _Act == 1 )
		{
			// The price is parsed again here rather than reused from action 0, so a buy reads the
			// current record even when no display call came first.
			string 	sct_P = XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].strColor_P;
			string[] sParts = sct_P.Split( '_' );
			int		nPriceG = int.Parse( sParts[ 0 ] );
			int		nPriceD = int.Parse( sParts[ 1 ] );
						
			// Besides affordability, the purchase needs prices of at least 3000 and 3. With
			// "2000_5" nothing is deducted even if the player can pay, but the money label below
			// is still refreshed.
			if( XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue >= nPriceG &&
			XML_DB.g_lis_GV_I[LIST_GLOBAL_I.DIA].nValue >= nPriceD &&
			nPriceG >= 3000 && nPriceD >= 3 )
			{
				// Both balances are deducted before the colour is stored, and GV_Save follows, so
				// the new balances and the new colour are persisted together.
				XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue	-= nPriceG;
				XML_DB.g_lis_GV_I[LIST_GLOBAL_I.DIA].nValue	-= nPriceD;
				// The stored colour is g_n_Cur_Sel_Car_Color, so that field must already hold the
				// chosen colour when action 1 runs.
				XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nColor = g_n_Cur_Sel_Car_Color;
				XML_DB.GV_Save();
				// Disabling button95 blocks a second charge for the same colour until other code
				// enables it again.
				button95.setEnabled( false );
			}	
		
			// Runs whether or not the purchase went through.
			Update_Label_moeny_now();
		}
	}
	
	/// <summary>
	/// _actType chooses between refreshing the purchase controls (the ACT_SHOW value) and buying
	/// (the value at g_lis_BaseValue_S[114]). _PriceType chooses which price field of the selected
	/// car applies, by matching it against g_lis_BaseValue_S entries.
	/// </summary>
	private void Car_Action (string _actType , string _PriceType)
	{
		if( (ObscuredString)_actType == XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.ACT_SHOW].sValue )
		{

			string 		str = XML_Get_ITEM_Text( "button66" , 0 );
			string 		sCarAT;
			string[] 	sParts;
		
		
			// At most one price-type branch sets a label; a _PriceType that matches none leaves
			// both button labels unchanged.
			if( (ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[181].sValue )
			{
				// PriceT0 has three '_'-separated parts, such as "2000_5_1". All three are shown,
				// with the third after " FBs: ".
				sCarAT = XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].PriceT0;
				sParts = sCarAT.Split( '_' );
				
				button66.label.text = str + " $" + sParts[0] + XML_DB.g_lis_BaseValue_S[70].sValue + sParts[1] + " FBs: " + sParts[2];
			}
			else if( (ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[182].sValue )
			{
				sCarAT = XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].PriceT1;
				sParts = sCarAT.Split( '_' );
				
				button67.label.text = str + " $" + sParts[0] + XML_DB.g_lis_BaseValue_S[70].sValue + sParts[1];
			}
			else if( (ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[183].sValue )
			{
				
				button67.label.text = str + " $" + XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].Price.ToString();
			}
			else if( (ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS].sValue )
			{
				button66.label.text = str + " " + XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].Price.ToString("c0");
			}
			else if( (ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS_GEMS].sValue )
			{
				// Only the first part is formatted as currency; the second is shown as stored.
				string sct_P = XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].Price_PLAY;
				sParts = sct_P.Split( '_' );
				int nPrice = int.Parse( sParts[ 0 ] );
				button67.label.text = str + " " + nPrice.ToString("c0") + XML_DB.g_lis_BaseValue_S[70].sValue + sParts[ 1 ];
			}
		
		
			// The three state checks are separate ifs, not else-ifs. nLock 0 (the value a purchase
			// writes) disables every purchase control. nLock 1 with EnB 1 leaves only button31
			// enabled. nLock 1 with EnB 0 goes on to price-specific setup.
			if(XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nLock == 0)
			{
				button31.setEnabled( false );
				button66.setEnabled( false );
				button67.setEnabled( false );
				label122.setEnabled( false );
				button32.setEnabled( false );
			}	
			if( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nLock == 1 && XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].EnB == 1 )
			{
				button31.setEnabled( true );
				button66.setEnabled( false );
				button67.setEnabled( false );
				label122.setEnabled( false );
				button32.setEnabled( false );
			}
			if( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nLock == 1 && XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].EnB == 0 )
			{
				button31.setEnabled( false );
				// On this path button32 is only ever enabled, never disabled, so with
				// g_b_Hide_Add_Button true it keeps whatever state it had before.
				if( g_b_Hide_Add_Button == false )
				{
					button32.setEnabled( true );
				}

				// Each price type enables its own button in the passive state and clears passive
				// only when the balances cover the price and the first price is positive, so a
				// stored price of 0 keeps the button unclickable.
				if( (ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS].sValue )
				{
					button66.setEnabled( true );
					button66.passive = true;
					if( XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue >= XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].Price &&
					XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].Price > 0 )
					{
						button66.passive = false;
					}
				}
				if( (ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS_GEMS].sValue )
				{
					button67.passive = true;
					button67.setEnabled( true );
					label122.setEnabled( true );
					string 	sct_P = XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].Price_PLAY;
					sParts = sct_P.Split( '_' );
					int		nMoneyA = int.Parse( sParts[ 0 ] );
					int		nMoneyB = int.Parse( sParts[ 1 ] );

					// label122 was already enabled above. It follows button66.enabled only when
					// this price is affordable; otherwise it stays enabled.
					if( XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue >= nMoneyA &&
					XML_DB.g_lis_GV_I[LIST_GLOBAL_I.DIA].nValue >= nMoneyB &&
					nMoneyA > 0 )
					{
						button67.passive = false;
						if( button66.enabled == true )
						{
							label122.setEnabled( true );
						}
						else
						{
							label122.setEnabled( false );
						}
					}
				}
				if( (ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[181].sValue )
				{
					button66.setEnabled( true );
					button66.passive = true;
					
					string 	sct_PriceT0 = XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].PriceT0;
					sParts = sct_PriceT0.Split( '_' );
					int		nMoneyA = int.Parse( sParts[ 0 ] );
					int		nMoneyB = int.Parse( sParts[ 1 ] );
					// The third part is checked against g_lis_GV_I[23], so "2000_5_1" needs 2000
					// MONEY, 5 DIA and at least 1 in entry 23.
					int		nCoin = int.Parse( sParts[ 2 ] );

					if( XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue >= nMoneyA &&
					XML_DB.g_lis_GV_I[LIST_GLOBAL_I.DIA].nValue >= nMoneyB &&
					XML_DB.g_lis_GV_I[ 23].nValue >= nCoin && 
					nMoneyA > 0 )
					{
						button66.passive = false;
					}
				}
				// PriceT1 has two parts, checked only against MONEY and DIA.
				if( (ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[182].sValue )
				{
					button67.passive = true;
					button67.setEnabled( true );
					label122.setEnabled( true );
					
					string 	sct_PriceT1 = XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].PriceT1;
					sParts = sct_PriceT1.Split( '_' );
					int		nMoneyA = int.Parse( sParts[ 0 ] );
					int		nMoneyB = int.Parse( sParts[ 1 ] );

					if( XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue >= nMoneyA &&
					XML_DB.g_lis_GV_I[LIST_GLOBAL_I.DIA].nValue >= nMoneyB &&
					nMoneyA > 0 )
					{
						button67.passive = false;
						if( button66.enabled == true )
						{
							label122.setEnabled( true );
						}
						else
						{
							label122.setEnabled( false );
						}
					}
				}
				
				// Runs after the price branches, so it overrides their enabling: with MADC 1,
				// button66 and label122 end up disabled whatever the price type.
				if( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nLock == 1 && XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].MADC == 1 )
				{
					button66.setEnabled( false );
					label122.setEnabled( false );
				}
			}
		}
	
		if( (ObscuredString)_actType == XML_DB.g_lis_BaseValue_S[114].sValue )
		{
			if( g_b_Hide_Add_Button == false )
			{
				button32.setEnabled( true );
			}

			// Purchases are attempted only while the car is locked (nLock 1); for an unlocked car
			// even the refresh calls below are skipped.
			if( XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nLock == 1 )
			{
				if( (ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS].sValue )
				{
					if( XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue >= XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].Price &&
					XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].Price > 0 )
					{
						// A successful purchase deducts the price, sets nLock to 0, increments
						// g_lis_GV_I[29], saves, then calls RankInputShow(2); every price-type
						// branch here follows this order.
						XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue -= XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].Price;
						XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nLock = 0;
						XML_DB.g_lis_GV_I[ 29].nValue ++;

						XML_DB.GV_Save();
						RankInputShow( 2 );
					}
				}
				if( (ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS_GEMS].sValue )
				{
					string 	sct_P = XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].Price_PLAY;
					// Same two-part parsing as in the show branch, and it throws in the same way
					// if a part is missing or not numeric.
					string[] sParts = sct_P.Split( '_' );
					int		nPrice = int.Parse( sParts[ 0 ] );
					int		nPriceP = int.Parse( sParts[ 1 ] );
					
					if( XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue >= nPrice &&
					XML_DB.g_lis_GV_I[LIST_GLOBAL_I.DIA].nValue >= nPriceP &&
					nPrice > 0 )
					{
						XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue	-= nPrice;
						XML_DB.g_lis_GV_I[LIST_GLOBAL_I.DIA].nValue	-= nPriceP;
						XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nLock = 0;
						XML_DB.g_lis_GV_I[ 29].nValue ++;
						
						XML_DB.GV_Save();
						RankInputShow( 2 );
					}
				}
				if( (ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[181].sValue )
				{
					string 	sct_PriceT0 = XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].PriceT0;
					string[] sParts = sct_PriceT0.Split( '_' );
					int		nMoneyA = int.Parse( sParts[ 0 ] );
					int		nMoneyB = int.Parse( sParts[ 1 ] );
					int		nCoin = int.Parse( sParts[ 2 ] );

					if( XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue >= nMoneyA &&
					XML_DB.g_lis_GV_I[LIST_GLOBAL_I.DIA].nValue >= nMoneyB &&
					XML_DB.g_lis_GV_I[ 23].nValue >= nCoin && 
					nMoneyA > 0 )
					{
						XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue	-= nMoneyA;
						XML_DB.g_lis_GV_I[LIST_GLOBAL_I.DIA].nValue	-= nMoneyB;
						XML_DB.g_lis_GV_I[ 23].nValue	-= nCoin;
						XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nLock = 0;
						XML_DB.g_lis_GV_I[ 29].nValue ++;
						
						XML_DB.GV_Save();
						RankInputShow( 2 );
					}
				}
				if( (ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[182].sValue )
				{
					string 	sct_PriceT1 = XML_DB.g_lis_Car[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].PriceT1;
					string[] sParts = sct_PriceT1.Split( '_' );
					int		nMoneyA = int.Parse( sParts[ 0 ] );
					int		nMoneyB = int.Parse( sParts[ 1 ] );

					if( XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue >= nMoneyA &&
					XML_DB.g_lis_GV_I[LIST_GLOBAL_I.DIA].nValue >= nMoneyB &&
					nMoneyA > 0 )
					{
						XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue	-= nMoneyA;
						XML_DB.g_lis_GV_I[LIST_GLOBAL_I.DIA].nValue	-= nMoneyB;
						XML_DB.lis_CarData[XML_DB.g_lis_GV_I[LIST_GLOBAL_I.CAR_SEL].nValue].nLock = 0;
						XML_DB.g_lis_GV_I[ 29].nValue ++;
						
						XML_DB.GV_Save();
						RankInputShow( 2 );
					}
				}
				
				// Re-runs the show branch with the same price type so the buttons reflect the new
				// lock state and balances, then refreshes the money label and calls sel_car. This
				// happens whether or not a purchase succeeded.
				Car_Action( XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.ACT_SHOW].sValue , _PriceType );
				Update_Label_moeny_now();
				sel_car();
			}
		}
	}
	
	/// <summary>
	/// Follows the same structure as Car_Action, but for the scene at index g_lis_GV_I[51]. Buttons
	/// 68 and 69 are the price buttons, and button17, button18, button16 and label16 are the other
	/// controls.
	/// </summary>
	private void Scene_Action (string _actType , string _PriceType)
	{
		if( (ObscuredString)_actType == XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.ACT_SHOW].sValue )
		{

			string 		str = XML_Get_ITEM_Text( "button68" , 0 );
			string 		sCarAT;
			string[] 	sParts;
		
		
			if( (ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[181].sValue )
			{
				sCarAT = XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[ 51 ].nValue].PriceT0;
				sParts = sCarAT.Split( '_' );
				
				button68.label.text = str + " $" + sParts[0] + XML_DB.g_lis_BaseValue_S[70].sValue + sParts[1] + " FBs: " + sParts[2];
			}
			else if( (ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[182].sValue )
			{
				sCarAT = XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[ 51 ].nValue].PriceT1;
				sParts = sCarAT.Split( '_' );
				
				button69.label.text = str + " $" + sParts[0] + XML_DB.g_lis_BaseValue_S[70].sValue + sParts[1];
			}
			else if( (ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS].sValue )
			{
				button68.label.text = str + " " + XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[ 51 ].nValue].Price.ToString("c0");
			}
			else if( (ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS_GEMS].sValue )
			{
				string sct_P = XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[ 51 ].nValue].Price_PLAY;
				sParts = sct_P.Split( '_' );
				int nPrice = int.Parse( sParts[ 0 ] );
				button69.label.text = str + " " + nPrice.ToString("c0") + XML_DB.g_lis_BaseValue_S[70].sValue + sParts[ 1 ];
			}
		
		
			// As in Car_Action these are independent ifs; here nLock 0 also enables button16,
			// while the locked states disable it.
			if(XML_DB.lis_SceneData[XML_DB.g_lis_GV_I[ 51 ].nValue].nLock == 0)
			{
				button17.setEnabled( false );
				button68.setEnabled( false );
				button69.setEnabled( false );
				label123.setEnabled( false );
				button18.setEnabled( false );
				button16.setEnabled( true );
				label16.setEnabled( false );
			}	
			if( XML_DB.lis_SceneData[XML_DB.g_lis_GV_I[ 51 ].nValue].nLock == 1 && XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[ 51 ].nValue].EnB == 1 )
			{
				button17.setEnabled( true );
				button68.setEnabled( false );
				button69.setEnabled( false );
				label123.setEnabled( false );
				button18.setEnabled( false );
				button16.setEnabled( false );
				label16.setEnabled( false );
			}
			if( XML_DB.lis_SceneData[XML_DB.g_lis_GV_I[ 51 ].nValue].nLock == 1 && XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[ 51 ].nValue].EnB == 0 )
			{
				button17.setEnabled( false );
				// A scene can be bought only when the scene before it is unlocked. With index 3
				// the check reads lis_SceneData[2]; if its nLock is 1, label16 is shown and all
				// purchase controls are disabled. Index 0 gives -1, which fails the range test, so
				// the first scene has no prerequisite.
				int nIndex = XML_DB.g_lis_GV_I[ 51 ].nValue - 1;
				bool bCan = true;
				label16.setEnabled( false );

				if( nIndex >= 0 && nIndex < XML_DB.lis_SceneData.Count )
				{
					if( XML_DB.lis_SceneData[ nIndex ].nLock == 1 )
					{
						label16.setEnabled( true );
						button68.setEnabled( false );
						button69.setEnabled( false );
						label123.setEnabled( false );
						button18.setEnabled( false );
						bCan = false;
					}
				}

				// button16 is disabled only on this path; when the previous scene blocks the
				// purchase, button16 keeps its earlier state.
				if(bCan == true)
				{
					if( g_b_Hide_Add_Button == false )
					{
						button18.setEnabled( true );
					}
					button16.setEnabled( false );

					if( (ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS].sValue )
					{
						button68.setEnabled( true );
						button68.passive = true;
						if( XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue >= XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[ 51 ].nValue].Price &&
						XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[ 51 ].nValue].Price > 0 )
						{
							button68.passive = false;
						}
					}
					if( (ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS_GEMS].sValue )
					{
						button69.passive = true;
						button69.setEnabled( true );
						label123.setEnabled( true );
						string 	sct_P = XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[ 51 ].nValue].Price_PLAY;
						sParts = sct_P.Split( '_' );
						int		nMoneyA = int.Parse( sParts[ 0 ] );
						int		nMoneyB = int.Parse( sParts[ 1 ] );

						if( XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue >= nMoneyA &&
						XML_DB.g_lis_GV_I[LIST_GLOBAL_I.DIA].nValue >= nMoneyB &&
						nMoneyA > 0 )
						{
							button69.passive = false;
							if( button68.enabled == true )
							{
								label123.setEnabled( true );
							}
							else
							{
								label123.setEnabled( false );
							}
						}
					}
					// Same three-part PriceT0 rule as for cars, using g_lis_GV_I[23] as the third
					// balance.
					if( (ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[181].sValue )
					{
						button68.setEnabled( true );
						button68.passive = true;
						
						string 	sct_PriceT0 = XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[ 51 ].nValue].PriceT0;
						sParts = sct_PriceT0.Split( '_' );
						int		nMoneyA = int.Parse( sParts[ 0 ] );
						int		nMoneyB = int.Parse( sParts[ 1 ] );
						int		nCoin = int.Parse( sParts[ 2 ] );

						if( XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue >= nMoneyA &&
						XML_DB.g_lis_GV_I[LIST_GLOBAL_I.DIA].nValue >= nMoneyB &&
						XML_DB.g_lis_GV_I[ 23].nValue >= nCoin && 
						nMoneyA > 0 )
						{
							button68.passive = false;
						}
					}
					if( (ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[182].sValue )
					{
						button69.passive = true;
						button69.setEnabled( true );
						label123.setEnabled( true );
						
						string 	sct_PriceT1 = XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[ 51 ].nValue].PriceT1;
						sParts = sct_PriceT1.Split( '_' );
						int		nMoneyA = int.Parse( sParts[ 0 ] );
						int		nMoneyB = int.Parse( sParts[ 1 ] );

						if( XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue >= nMoneyA &&
						XML_DB.g_lis_GV_I[LIST_GLOBAL_I.DIA].nValue >= nMoneyB &&
						nMoneyA > 0 )
						{
							button69.passive = false;
							if( button68.enabled == true )
							{
								label123.setEnabled( true );
							}
							else
							{
								label123.setEnabled( false );
							}
						}
						
					}
				}
			}
		}
	
		// Unlike Car_Action, the lock check is part of this branch's condition, so for an unlocked
		// scene the closing refresh is skipped too.
		if( (ObscuredString)_actType == XML_DB.g_lis_BaseValue_S[114].sValue && XML_DB.lis_SceneData[XML_DB.g_lis_GV_I[ 51 ].nValue].nLock == 1)
		{
			if( (ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS].sValue )
			{
				if( XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue >= XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[ 51 ].nValue].Price &&
				XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[ 51 ].nValue].Price > 0 )
				{
					// Scene purchases increment g_lis_GV_I[30] instead of 29, call
					// sel_track_show_map before GV_Save, and then call RankInputShow(1).
					XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue -= XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[ 51 ].nValue].Price;
					XML_DB.lis_SceneData[XML_DB.g_lis_GV_I[ 51 ].nValue].nLock = 0;
					XML_DB.g_lis_GV_I[ 30].nValue ++;
					sel_track_show_map();							
					XML_DB.GV_Save();
					RankInputShow( 1 );
				}
			}
			if( (ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.PRICE_COINS_GEMS].sValue )
			{
				string 	sct_P = XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[ 51 ].nValue].Price_PLAY;
				string[] sParts = sct_P.Split( '_' );
				int		nPrice = int.Parse( sParts[ 0 ] );
				int		nPriceP = int.Parse( sParts[ 1 ] );
				
				if( XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue >= nPrice &&
				XML_DB.g_lis_GV_I[LIST_GLOBAL_I.DIA].nValue >= nPriceP &&
				nPrice > 0 )
				{
					XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue	-= nPrice;
					XML_DB.g_lis_GV_I[LIST_GLOBAL_I.DIA].nValue	-= nPriceP;
					XML_DB.lis_SceneData[XML_DB.g_lis_GV_I[ 51 ].nValue].nLock = 0;
					XML_DB.g_lis_GV_I[ 30].nValue ++;
					sel_track_show_map();							
					XML_DB.GV_Save();
					RankInputShow( 1 );
				}
			}
			if( (ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[181].sValue )
			{
				string 	sct_PriceT0 = XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[ 51 ].nValue].PriceT0;
				string[] sParts = sct_PriceT0.Split( '_' );
				int		nMoneyA = int.Parse( sParts[ 0 ] );
				int		nMoneyB = int.Parse( sParts[ 1 ] );
				int		nCoin = int.Parse( sParts[ 2 ] );

				if( XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue >= nMoneyA &&
				XML_DB.g_lis_GV_I[LIST_GLOBAL_I.DIA].nValue >= nMoneyB &&
				XML_DB.g_lis_GV_I[ 23].nValue >= nCoin && 
				nMoneyA > 0 )
				{
					XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue	-= nMoneyA;
					XML_DB.g_lis_GV_I[LIST_GLOBAL_I.DIA].nValue	-= nMoneyB;
					XML_DB.g_lis_GV_I[ 23].nValue	-= nCoin;
					XML_DB.lis_SceneData[XML_DB.g_lis_GV_I[ 51 ].nValue].nLock = 0;
					XML_DB.g_lis_GV_I[ 30].nValue ++;
					sel_track_show_map();							
					XML_DB.GV_Save();
					RankInputShow( 1 );
				}
			}
			if( (ObscuredString)_PriceType == XML_DB.g_lis_BaseValue_S[182].sValue )
			{
				string 	sct_PriceT1 = XML_DB.g_lis_Scene[XML_DB.g_lis_GV_I[ 51 ].nValue].PriceT1;
				string[] sParts = sct_PriceT1.Split( '_' );
				int		nMoneyA = int.Parse( sParts[ 0 ] );
				int		nMoneyB = int.Parse( sParts[ 1 ] );

				if( XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue >= nMoneyA &&
				XML_DB.g_lis_GV_I[LIST_GLOBAL_I.DIA].nValue >= nMoneyB &&
				nMoneyA > 0 )
				{
					XML_DB.g_lis_GV_I[LIST_GLOBAL_I.MONEY].nValue	-= nMoneyA;
					XML_DB.g_lis_GV_I[LIST_GLOBAL_I.DIA].nValue	-= nMoneyB;
					XML_DB.lis_SceneData[XML_DB.g_lis_GV_I[ 51 ].nValue].nLock = 0;
					XML_DB.g_lis_GV_I[ 30].nValue ++;
					sel_track_show_map();							
					XML_DB.GV_Save();
					RankInputShow( 1 );
				}
			}
			
			// Refreshes the scene controls and money label after every buy attempt on a locked
			// scene, successful or not.
			Scene_Action( XML_DB.g_lis_BaseValue_S[(int)XML_DB.E_BaseValue_S.ACT_SHOW].sValue , _PriceType );
			Update_Label_moeny_now();
		}
	}

}
