/*
 * Draws the game's modal panels: the manual menu, item and point notices, restart warnings, speech
 * windows, yes/no and three-choice prompts, map notices, and the defeat and class-change banners.
 * The panels are laid out from scratch on every call, so nothing is cached between calls. Text
 * widths are estimated as character count times font size. The menu and choice methods share input
 * state on fqmain: pointer position, the key code in Control_Key, the press flags, Bottan_L with
 * MouseBK, and the cursor fields. A choice takes effect only on a call where Bottan_L is set and
 * MouseBK is clear; the method then sets MouseBK.
 */
using UnityEngine;

public partial class Status : MonoBehaviour {

	/// <summary>
	/// Draws a nine-row menu centred on DialogX under the title bar. Confirming row m_corsor (0 to
	/// itn-3) loads manual m_corsor+1, and confirming the last row calls change_allmap.
	/// </summary>
	private void manual_menu(){
	
		int itn = 9*0 + 9;
		int wd = 100;
		int lineH = FONTSIZE_LL_H;
		if(fqmain.isTatenaga) {
			lineH = FONTSIZE_LL_HT;
		}
		// Nine rows plus 8 px of padding; with a 30-pixel row, ht = 278.
		int ht = lineH*itn + 8;
		int strW = 0;

		{	// サイズ算出
			this.g_setFont(20);
			for(int j=0;j<itn;j++){
				// Each character counts as 20 px at font 20. An 8-character entry needs
				// 160+FONTSIZE_L, which replaces the 100 px minimum.
				strW = (MANUALMENU[j].Length)*20;
				if(strW+FONTSIZE_L > wd){ wd = strW+FONTSIZE_L; }
			}
		}

		int menuX = fqmain.DialogX - wd/2;
		int menuY = fqmain.TITLE_BAR_YL;

		this.g_drawImage(Fqweb.STteamBmp, menuX, menuY, wd, ht);

		// The 4 px shift is applied after the background is drawn, so only the text and the hit
		// areas move.
		if(fqmain.isTatenaga) {
			menuY += 4;
		}
		
		for(int j=0;j<itn;j++){
			if(this.m_corsor==j) {
				this.g_setColor(new Color(1f,0.800f,0f));
			} else {
				this.g_setColor(new Color(1f,1f,1f));		// 白
			}
			this.g_drawString(this.MANUALMENU[j],menuX+8,j*lineH+menuY+FONTSIZE_L);
		}

		// This is cleared on every call and set again only while the pointer is inside the panel,
		// so a stale hover cannot confirm a row.
		fqmain.b_Mouseinflag = false;
		if(fqmain.MouseX > menuX && fqmain.MouseX < menuX + wd &&
			fqmain.MouseY > menuY && fqmain.MouseY < menuY + ht ){
			
			this.m_corsor = (fqmain.MouseY-menuY)/lineH;
			// Hovering returns keyboard focus to the vertical list (position 0).
			fqmain.corsor_keypos=0;
			fqmain.b_Mouseinflag = true;
		}
		
		// Past row 2, key code 1 selects position 0 and code 3 selects position 1. While the
		// position is 1, the up and down codes at 57-58 are ignored.
		if(this.m_corsor > 2){
			if(fqmain.b_KeyPressd && fqmain.Control_Key == 1){ fqmain.corsor_keypos=0; }
			if(fqmain.b_KeyPressd && fqmain.Control_Key == 3){ fqmain.corsor_keypos=1; }
		}
		if(fqmain.corsor_keypos==0){
			// Setting Control_Key to -1 consumes the code, so one key event moves the cursor at
			// most one row.
			if(fqmain.b_KeyPressd && fqmain.Control_Key == 2){ this.m_corsor++; fqmain.Control_Key = -1; }
			if(fqmain.b_KeyPressd && fqmain.Control_Key == 0){ this.m_corsor--; fqmain.Control_Key = -1; }
		}
		if(this.m_corsor < 0) { this.m_corsor = 0; }
		if(this.m_corsor > itn-1) { this.m_corsor = itn-1; }
		
		// The highlight frame is shown only for keyboard focus on a non-touch setup. Its height is
		// FONTSIZE_LL_H even when rows use FONTSIZE_LL_HT.
		if(fqmain.corsor_keypos==0 && !fqmain.g_isTouchOK){
			this.g_setColor(new Color(1f,1f,1f));	// 白
			this.g_drawRect(menuX+4,this.m_corsor*lineH+menuY+4,wd-8,FONTSIZE_LL_H);
		}

		// The vertical hit test covers the cursor row, one row height from its top.
		if(fqmain.MouseX > menuX+4 && fqmain.MouseX < menuX + wd-8 &&
			fqmain.MouseY > this.m_corsor*lineH+menuY+4 && 
			fqmain.MouseY < this.m_corsor*lineH+menuY+4 + lineH){
			// A key press also needs the pointer inside the cursor row, because it is tested
			// inside the hit test above.
			if(fqmain.b_Mouseinflag || fqmain.b_KeyPressd){
				if(fqmain.Bottan_L && !fqmain.MouseBK){
					
					if(this.m_corsor < itn-1-1){
						fqmain.MouseBK=true;
						fqmain.Control_Key = -1;
						
						// MANUAL_NUM is 1-based: row 0 loads manual 1.
						fqmain.MANUAL_NUM = this.m_corsor+1;
						Fqweb.LoadManual(fqmain.MANUAL_NUM);
						
					} else if(this.m_corsor == itn-1){

						fqmain.change_allmap();
					}
				}
			}
		}
		this.g_setFont(FONTSIZE_L);
	}

	/// <summary>
	/// Shows "item name + suffix" in a framed box. Calls with an unknown suffix index (outside
	/// 0..10) or item number (outside 1..ITEMMAX) draw nothing.
	/// </summary>
	private void message_itemget(int item_num, int mess_num){

		if(mess_num < 0 || mess_num > 10) { return; }
		if(item_num <= 0 || item_num > ITEMMAX) { return; }

		this.g_setFont(20);
		
		string ml = ITEMNAME[item_num] + ITEMGETMES[mess_num];
		// The box width adds FONTSIZE_4L to sizeX for margins. The text is centred on SCREEN_X,
		// not on DialogX.
		int pWT, sizeX = (ml.Length)*20+FONTSIZE_L;
		int sizeY = 26;
		int cX = fqmain.DialogX - (sizeX+FONTSIZE_4L)/2;
		int cY = fqmain.DialogY - (sizeY+13)/2+FONTSIZE_L;

		itemget_waku(cX,cY,sizeX+FONTSIZE_4L,sizeY+13+4);

		g_drawString(ml,(Fqweb.SCREEN_X-sizeX)/2,cY+sizeY-4);

		if(mess_num==0 || mess_num==6 || mess_num==7 || mess_num==8) {
			// pWT advances once every 4 counts of Sys_fpsCount: counts 0-3 give 0, 4-7 give 1, and
			// count 16 wraps to 0. It selects one of four FONTSIZE_L-wide frames starting at x 128
			// in the icon sheet.
			pWT = (fqmain.Sys_fpsCount >> 2) & 3;	// 0-3
			this.g_drawImageFQ_Icon(Fqweb.FQ_Icon2,cX+sizeX+8,cY+sizeY-10,cX+sizeX+20,cY+sizeY+6,
				pWT*FONTSIZE_L+128, 144, pWT*FONTSIZE_L+128+FONTSIZE_L, 160);
		}
		
		this.g_setFont(FONTSIZE_L);
	}
	
	/// <summary>
	/// Works like message_itemget, but the text comes from the point count and the pulse icon is
	/// drawn unconditionally. Zero or negative counts are not shown.
	/// </summary>
	private void message_pointget(int point){

		if(point <= 0) { return; }

		this.g_setFont(20);
		
		// For 50 points the string has 2 + 11 = 13 characters, so sizeX = 260+FONTSIZE_L.
		string ml = point.ToString() + "ポイントを手に入れた！";
		int pWT, sizeX = (ml.Length)*20+FONTSIZE_L;
		int sizeY = 26;
		int cX = fqmain.DialogX - (sizeX+FONTSIZE_4L)/2;
		// This offset is FONTSIZE_4L, while message_itemget uses FONTSIZE_L, so this box sits
		// lower.
		int cY = fqmain.DialogY - (sizeY+13)/2+FONTSIZE_4L;

		itemget_waku(cX,cY,sizeX+FONTSIZE_4L,sizeY+13+4);

		g_drawString(ml,(Fqweb.SCREEN_X-sizeX)/2,cY+sizeY-4);

		pWT = (fqmain.Sys_fpsCount >> 2) & 3;	// 0-3
		this.g_drawImageFQ_Icon(Fqweb.FQ_Icon2,cX+sizeX+8,cY+sizeY-10,cX+sizeX+20,cY+sizeY+6,
			pWT*FONTSIZE_L+128, 144, pWT*FONTSIZE_L+128+FONTSIZE_L, 160);
		
		this.g_setFont(FONTSIZE_L);
	}
	
	
	public void message_restart(){
		
		this.g_setFont(20);
		
		string ml = "やりなおすと、アイテムは全部元の状態に戻ります！";
		string ml2 = "ポイントで交換したアイテムもポイントに戻ります";

		// The panel width comes from the second line only. The first line is placed at a
		// FONTSIZE_S inset.
		int sizeX = (ml2.Length)*20+FONTSIZE_4L;
		int sizeY = 64;
		int cX = fqmain.DialogX - (sizeX)/2;
		int cY = fqmain.DialogY+128+ 8;

		message_waku(cX,cY,sizeX,sizeY);

		g_drawString(ml,  cX+FONTSIZE_S, cY+20);
		g_drawString(ml2, cX+20, cY+20+FONTSIZE_LL_H);
		
		this.g_setFont(FONTSIZE_L);
	}
	
	
	public void message_restart_h(){
		
		this.g_setFont(20);
		
		string ml =  "「本章から始める」では、序章の結果は反映されず";
		string ml2 = "あらかじめ設定された数値になります。";
		
		// The box is sized to the first line, and the second line is centred separately by its own
		// width through cX2.
		int sizeX = (ml.Length)*20+FONTSIZE_4L;
		int sizeX2 = (ml2.Length)*20+FONTSIZE_4L;
		int sizeY = 64;
		int cX = fqmain.DialogX - (sizeX)/2;
		int cX2 = fqmain.DialogX - (sizeX2)/2;
		int cY = fqmain.DialogY+116+ 8;

		message_waku(cX,cY,sizeX,sizeY);

		this.g_drawString(ml,  cX+FONTSIZE_S, cY+20);
		this.g_drawString(ml2, cX2+FONTSIZE_S, cY+20+FONTSIZE_LL_H);
		
		this.g_setFont(FONTSIZE_L);
	}
	
	
	/// <summary>
	/// Draws a speech window holding the first s_num lines of SetSerif. The window size comes from
	/// the longest line and from the font tier in i_FontPoint: 0 is treated as 1, 3 is the largest
	/// tier, and any other value uses the small font. The window is positioned from sx/sy, adjusted
	/// by the shake and rise effects, clamped to the SERIFLIM bounds, and then the lines are drawn.
	/// Example at tier 1 with 3 lines and at most 10 characters: x = 200, sizeW = 224, row height
	/// 23, sizeH2 = 69 + 6 + 5 = 80.
	/// </summary>
	private void message_serifu(int s_num,int sx,int sy,bool bMark){

		int i, j = 0;
		int cX, cY;
		
		int x = 0,y=22;
		//フォントサイズ
		int sizeH = 12;
		//セリフウィンドウ最大セリフ幅		
		int sizeWMAX = fqmain.SERIF_XMAX;
		int sizeHMAX = fqmain.SERIF_YMAX;
		int sizeW = sizeWMAX;
		int sizeH2 = s_num * y + sizeH;
		int hili = 0;
		
		hili = this.i_FontPoint;
		if(hili == 0) { hili = 1; }
		if(hili == 3) {	//特大
			this.g_setFont(FONTSIZE_4L);
			sizeH = 12;
		} else if(hili == 2) {	//大
			this.g_setFont(FONTSIZE_2L);
			sizeH = 12;
		} else if(hili == 1) {	//中
			this.g_setFont(20);
			sizeH = 12;
		} else {	//小
			this.g_setFont(FONTSIZE_M);
			sizeH = 8;
		}
		
		// x and j collect the widest line width and the tallest font. Empty lines are skipped; if
		// every line is empty, the window is 2*sizeH wide with 3 px rows.
		for(i=0;i<s_num;i++){
			int mojisuu = this.SetSerif[i].Length;
			if(mojisuu > 0){
				if(hili == 3) {	//特大
					this.i_textWidth = mojisuu * FONTSIZE_4L;
					this.i_textHight = FONTSIZE_4L;
				} else if(hili == 2) {	//大
					this.i_textWidth = mojisuu * FONTSIZE_2L;
					this.i_textHight = FONTSIZE_2L;
				} else if(hili == 1) {	//中
					this.i_textWidth = mojisuu * 20;
					this.i_textHight = 20;
				} else {	//小
					this.i_textWidth = mojisuu * FONTSIZE_M;
					this.i_textHight = FONTSIZE_M;
				}
				
				if (this.i_textWidth > x)  x = this.i_textWidth;
				if (this.i_textHight > j)  j = this.i_textHight;
			}
		}
		
		int sizeW2 = x + sizeH * 2;
		int dy = j + 3;	//視覚的に
		if(sizeW2 > sizeWMAX) { sizeW2 = sizeWMAX; }
		
		sizeW = sizeW2;		//幅
		y = dy;				//行の高さ
		sizeH2 = s_num * y + sizeH/2+5;
		if(sizeH2 > sizeHMAX) { sizeH2 = sizeHMAX; }
		
		
		//位置指定して
		if(sx < 0 || sy < 0){
			if(sy==-3){	//キャラ付近指定
				// With no event character (negative index), the window is centred in the upper
				// quarter of the screen.
				if(this.i_EventTooshiNum<0){
					cX = Fqweb.SCREEN_X / 2 - sizeW/2;
					cY = Fqweb.SCREEN_Y / 4 - sizeH2/2;
				}else{
					//自キャラの位置とイベント中心
					sx = team.hito_[this.i_EventTooshiNum].drawx_g+(int)(fqmain.SERIFDISPOFFX*Fqweb.g_fKakudai);
					sy = team.hito_[this.i_EventTooshiNum].drawy_g+(int)(fqmain.SERIFDISPOFFY*Fqweb.g_fKakudai);
					
					cX=sx-sizeW/2;
					cY=sy;
				}
			}else if(sy==-2){	//下方
				cX = Fqweb.SCREEN_X / 2 - sizeW/2;
				if(fqmain.isTatenaga) {
					cY = fqmain.TITLE_BAR_YL+3*(Fqweb.SCREEN_Y-fqmain.TITLE_BAR_YL-fqmain.SITA_STATE_HYOUJI) / 5 - sizeH2/2;
				} else {
					cY = 3 * (Fqweb.SCREEN_Y / 5) - sizeH2/2;
				}
			}else{	// 中央
				cX = Fqweb.SCREEN_X / 2 - sizeW/2;
				if(fqmain.isTatenaga) {
					cY = fqmain.TITLE_BAR_YL+(Fqweb.SCREEN_Y - fqmain.TITLE_BAR_YL-fqmain.SITA_STATE_HYOUJI) / 2 - sizeH2/2;
				} else {
					cY = Fqweb.SCREEN_Y / 2 - sizeH2/2;
				}
			}
		}else{		// sx,syで位置指定
			// An explicit position gives the window's horizontal centre and its top edge.
			cX = sx-sizeW/2;
			cY = sy;
		}
		
		//バイブ
		if(this.i_MessVib != 0){
			this.i_MessVib--;
			if(this.mess_Vib_dir != 0) {
				this.mess_Vib_dir = 0;
				cY = cY + 2;
			}else{
				this.mess_Vib_dir = 1;
				cY = cY - 2;
			}
		}
		
		//上下シフト
		if(this.i_MessShiftY != 0){
			this.i_MessShiftY--;
			this.mess_shift_y++;
			cY = cY-this.mess_shift_y*2;
		}

		//セリフ表示位置制限
		if(cX < fqmain.SERIFLIM_LEFT) { cX = fqmain.SERIFLIM_LEFT; }
		if(cX + sizeW > fqmain.SERIFLIM_RIGHT) { cX = fqmain.SERIFLIM_RIGHT - sizeW; }
		if(cY < fqmain.SERIFLIM_UP) { cY = fqmain.SERIFLIM_UP; }
		if(cY + sizeH2 > fqmain.SERIFLIM_DOWN) { cY = fqmain.SERIFLIM_DOWN - sizeH2; }

		message_waku(cX, cY,sizeW,sizeH2);

		//配色
		if(this.u_MessCol != 0){
			// u_MessCol is packed 0xRRGGBB; 0xFF8000 gives (1, 0.502, 0). A value of 0 means
			// default white, so black cannot be requested this way.
			this.g_setColor(new Color(((this.u_MessCol >> 16) & 0xFF)/255f, ((this.u_MessCol >> 8) & 0xFF)/255f, (this.u_MessCol & 0xFF)/255f));
		}else{
			this.g_setColor(new Color(1f, 1f, 1f));
		}

		for(i=0;i<s_num;i++){
			int mojisuu = this.SetSerif[i].Length;
			if(mojisuu > 0){
				if(hili == 3) {	//特大
					// Line i's baseline is cY + y*(i+1), raised by 20, 12 or 5 px for tiers 3, 2
					// and 1, and not raised for the small tier.
					this.g_drawString(this.SetSerif[i],cX+sizeH,cY+y*(i+1)-3-17);
				} else if(hili == 2) {	//大
					this.g_drawString(this.SetSerif[i],cX+sizeH,cY+y*(i+1)-3-9);
				} else if(hili == 1) {	//中
					this.g_drawString(this.SetSerif[i],cX+sizeH,cY+y*(i+1)-2-3);
				} else {	//小
					this.g_drawString(this.SetSerif[i],cX+sizeH,cY+y*(i+1));
				}
			}
		}
		
		if(bMark){	// 注目
			int pWT = (fqmain.Sys_fpsCount >> 2) & 3;	// 0-3
			cY = cY - 4;

			this.g_drawImageFQ_Icon(Fqweb.FQ_Icon2,cX+sizeW-FONTSIZE_L,cY+sizeH2-FONTSIZE_L,cX + sizeW,cY+sizeH2,
				pWT*FONTSIZE_L+128, 144, pWT*FONTSIZE_L+128+FONTSIZE_L, 160);
		}
		
		this.g_setFont(FONTSIZE_L);
	}
	
	
	/// <summary>
	/// Two-choice prompt. The message index must be inside YNMES. On a confirm, fqmain.i_YN becomes
	/// 1 for the first row and -1 for the second; on other calls it is 0.
	/// </summary>
	public void message_yn(int mess_num){
		
		if(mess_num<0 || mess_num >= this.YNMES.Length) { return; }

		this.g_setFont(FONTSIZE_2L);
		
		string m1 = this.YNMES[mess_num];
		string m2 = this.YNMES[mess_num];
		int sizeX1 = 0, sizeX2 = 0, ke_item_num;

		if(mess_num==7){	//ロード~~
			// Message 7 is drawn only when a character is controlled and holds an item. Otherwise
			// the method returns before drawing anything.
			if(fqmain.Control_Hito < 0){ return; }
			ke_item_num = team.hito_[fqmain.Control_Hito].ITEM;
			if(ke_item_num > 0){
				m1 = ITEMNAME[ke_item_num] + YNMES[7];
			}else{
				return;
			}
		}else if(mess_num==28) {		// 購入選択
			int trukXX = fqmain.MT_PurchasNum;
			if(trukXX >= 0) {
				m1 = datatb.Get_Purchaser_str(trukXX);
				// The purchaser width leaves out two characters. The cost is measured at half
				// width per digit plus 240 px for the fixed text around it: cost "1500" gives
				// 2*FONTSIZE_2L + 240.
				sizeX1 = (m1.Length-2) * FONTSIZE_2L;
				m2 = datatb.Get_Purchaser_cost(trukXX);
				sizeX2 = m2.Length * FONTSIZE_2L/2;
				m2 = "を" + datatb.Get_Purchaser_cost(trukXX) + "円" + YNMES[28];
				sizeX2 += 240;
			} else {
				m1 = "表示エラー";
				sizeX1 = m1.Length * FONTSIZE_2L;
				m2=null;
				sizeX2 = 0;
			}
		} else if(mess_num==29) {	//アドポイント選択
			int item_num = fqmain.MT_ItemGetNum;
			if(item_num > 0) {
				m1 = ITEMNAME[item_num];
				sizeX1 = m1.Length * FONTSIZE_2L + FONTSIZE_S;
				m2 = get_item_point(item_num). ToString();
				sizeX2 = m2.Length * FONTSIZE_2L/2;
				m2 = "を " + get_item_point(item_num) + "point" + YNMES[29];
				sizeX2 += 264;
			} else {
				m1 = "表示エラー";
				sizeX1 = m1.Length * FONTSIZE_2L;
				m2=null;
				sizeX2 = 0;
			}
		} else if(mess_num==32) {
			m1 = YNMES[32];
			sizeX1 = m1.Length * FONTSIZE_2L;
			m2 = YNMES[33];
			sizeX2 = m2.Length * FONTSIZE_2L;
		}
		
		// The width is taken from m1 after the cases above. It centres the single-line form only.
		this.i_textWidth = m1.Length * FONTSIZE_2L;
		this.i_textHight = FONTSIZE_2L;
		
		int sizeX = i_textWidth;
		int sizeY = i_textHight + FONTSIZE_4L;
		int cX=fqmain.DialogX -YNPANEL_SIZE_X/2;
		int cY=fqmain.DialogY -YNPANEL_SIZE_Y/2;

		yn_waku(cX,cY,YNPANEL_SIZE_X,YNPANEL_SIZE_Y);
		cY += FONTSIZE_LL_H;

		g_setColor(Color.yellow);
		// Messages 28, 29 and 32 draw two lines, each centred by its own width estimate.
		if(mess_num == 28 || mess_num == 29 || mess_num == 32){
			g_drawString(m1, fqmain.DialogX - sizeX1/2, cY+FONTSIZE_M);
			g_drawString(m2, fqmain.DialogX - sizeX2/2, cY+50);
		}else{
			g_drawString(m1, fqmain.DialogX - sizeX/2, cY+20);
		}

		this.g_setColor(Color.white);

		// The option rows start below the text. Each row's hit area is sizeY high and spans the
		// panel width.
		int cy=cY+sizeY+7+FONTSIZE_L;	// 1つ目
		int cy2=cY+sizeY*2+FONTSIZE_2L+FONTSIZE_L;	// 2つ目

		sizeX = YNPANEL_SIZE_X;
		
		fqmain.b_Mouseinflag = false;
		if(fqmain.MouseX > cX && fqmain.MouseX < cX + sizeX &&
			fqmain.MouseY > cy && fqmain.MouseY < cy + sizeY ){

			fqmain.y_corsor=0;
			fqmain.b_Mouseinflag = true;
		}

		if(fqmain.MouseX > cX && fqmain.MouseX < cX + sizeX &&
			fqmain.MouseY > cy2 && fqmain.MouseY < cy2 + sizeY ){

			fqmain.y_corsor=1;
			fqmain.b_Mouseinflag = true;
		}

		if(fqmain.b_KeyPressd && fqmain.Control_Key == 2){	fqmain.y_corsor++;	fqmain.Control_Key = -1; }
		if(fqmain.b_KeyPressd && fqmain.Control_Key == 0){	fqmain.y_corsor--;	fqmain.Control_Key = -1; }
		if(fqmain.y_corsor < 0) {	fqmain.y_corsor = 0; }
		if(fqmain.y_corsor > 1) {	fqmain.y_corsor = 1; }

		if(!fqmain.g_isTouchOK){
			this.g_setColor(Color.white);	// 白
			if(fqmain.y_corsor == 0)
				this.g_drawRect(cX+FONTSIZE_S,cy+2,sizeX-FONTSIZE_2L,sizeY);	//枠
			else 	this.g_drawRect(cX+FONTSIZE_S,cy2+4, sizeX-FONTSIZE_2L,sizeY);		// 枠
		}

		fqmain.i_YN=0;
		// Unlike manual_menu, a key press confirms without the pointer being over a row.
		if(fqmain.b_Mouseinflag || fqmain.b_KeyPressd){
			if(fqmain.Bottan_L && !fqmain.MouseBK){

				if(fqmain.y_corsor == 0) {
					fqmain.i_YN=1;
				} else {
					fqmain.i_YN=-1;
				}
				fqmain.SE_IconON();
				fqmain.MouseBK=true;
			}
		}
		this.g_setFont(FONTSIZE_L);
	}
	
	
	/// <summary>
	/// Map notice. mess_num must be 3..8 and map_num must index MPNAME.
	/// </summary>
	public void message_mapat(int map_num,int mess_num){
		
		if(mess_num < 3 || mess_num > 8) { return; }
		if(map_num < 0 || map_num >= datatb.MPNAME.Length) { return; }

		this.g_setFont(FONTSIZE_2L);
		
		string ml = datatb.MPNAME[map_num]+IVMES[mess_num];
		int sizeX = (ml.Length)*FONTSIZE_2L+FONTSIZE_L;
		int sizeY = FONTSIZE_2L+10;
		int cX=fqmain.DialogX - sizeX/2;
		int cY=fqmain.DialogY - sizeY/2-80;

		// The background strip comes from the icon sheet's row 112-128: x 0-64 for 3 and 5,
		// 128-192 for 7, and 64-128 for 4, 6 and 8.
		switch(mess_num){
		case 3:
			g_drawImage(Fqweb.FQ_Icon2, cX, cY, cX + sizeX, cY + sizeY, 0, 112,  64, 128);
			break;
		case 5:
			g_drawImage(Fqweb.FQ_Icon2, cX, cY, cX + sizeX, cY + sizeY, 0, 112,  64, 128);
			break;
		case 7:
			g_drawImage(Fqweb.FQ_Icon2, cX, cY, cX + sizeX, cY + sizeY, 128, 112,  192, 128);
			break;
		default:
			g_drawImage(Fqweb.FQ_Icon2, cX, cY, cX + sizeX, cY + sizeY, 64, 112,  128, 128);
			break;
		}
		g_setColor(Color.white);
		g_drawRect(cX, cY, sizeX, sizeY);
		g_drawString(ml,cX+FONTSIZE_S,cY+FONTSIZE_L);
		
		this.g_setFont(FONTSIZE_L);
	}

	/// <summary>
	/// These wrappers pass YNMES indices for the title and the three options of message_santaku.
	/// </summary>
	private int message_engun_irekae() {
		//これですか
		return message_santaku(11,12,13,14);
	}

	public int message_select_tuyosa() {
		//　これでよろしいですか
		return message_santaku(18,19,20,21);
	}

	public int message_select_yarinaosi() {
		//　ゲームを初めからやり直しますか
		return message_santaku(22,23,24,25);
	}
	
	public int message_select_adpoint() {
		//　アドポイント
		return message_santaku(26,27,28,25);
	}
	
	/// <summary>
	/// Three-choice prompt. It returns the confirmed row (0-2), or -1 when nothing is confirmed on
	/// this call or an index is past the end of YNMES.
	/// </summary>
	private int message_santaku(int ntitle, int nstr1, int nstr2, int nstr3) {

		if(ntitle >= YNMES.Length || nstr1 >= YNMES.Length ||
			nstr2 >= YNMES.Length || nstr3 >= YNMES.Length) {
			return -1;
		}

		this.g_setFont(FONTSIZE_2L);
		this.i_textHight = FONTSIZE_2L;
		string m1 = YNMES[ntitle];
		this.i_textWidth = m1.Length * FONTSIZE_2L;
		int adpoint = fqmain.g_iAdsPoint;

		// For the point prompt, the title width is widened by an offset that shrinks as the point
		// total gains digits. The same offset places the total at 625.
		if(ntitle == 26) {
			m1 = m1 + "  " + adpoint + " PT";
			int offX;
			if(adpoint < 10) {
				offX = 40+FONTSIZE_LL_HT;	// 0－9点
			} else if(adpoint < 100) {
				offX = 40+FONTSIZE_2L;	// 10-99点
			} else if(adpoint < 1000) {
				offX = 40+FONTSIZE_S;		// 100-999点
			} else {
				offX = 40;	// 1000点以上
			}
			offX += 8;
			i_textWidth += offX;
		}
		string m2 = YNMES[nstr1];
		string m3 = YNMES[nstr2];
		string m4 = YNMES[nstr3];

		int itH = i_textHight * 2;
		int sizeY = itH * 4 + 40;
		int yw=i_textHight + 6;

		int work = m2.Length * FONTSIZE_2L;
		if(i_textWidth < work) { i_textWidth = work; }
		work = m3.Length * FONTSIZE_2L;
		if(i_textWidth < work) { i_textWidth = work; }
		work = m4.Length * FONTSIZE_2L;
		if(i_textWidth < work) { i_textWidth = work; }

		// The width is the widest of the title and options plus 32. Titles 18 and 22 use a fixed
		// 320×232 panel.
		int sizeX = i_textWidth + 32;
		if(ntitle == 22 || ntitle == 18) {	// Ｈ固定
			sizeX = 320;
			sizeY = 232;
		}
		int cX=fqmain.DialogX - sizeX/2;
		int cY = fqmain.DialogY - sizeY/2-FONTSIZE_L;

		if(ntitle == 26) {
			// If the bitmap is not yet loaded, the loader is called and this call draws no
			// background.
			if(Fqweb.PointBmp != null) {
				g_drawImage(Fqweb.PointBmp, cX, cY, sizeX, sizeY);
			} else {
				Fqweb.graphicload_PointBmp();
			}

		} else if(ntitle == 22) {
			if(Fqweb.RetryBmp != null) {
				g_drawImage(Fqweb.RetryBmp, cX, cY, sizeX, sizeY);
			} else {
				Fqweb.graphicload_RetryBmp();
			}
		} else if(ntitle == 18) {
			if(Fqweb.GameLevelBmp != null) {
				g_drawImage(Fqweb.GameLevelBmp, cX, cY, sizeX, sizeY);
			} else {
				Fqweb.graphicload_GameLevelBmp();
			}
		} else {
			yn_waku_old(cX,cY,sizeX,sizeY);
		}

		cY += 20;

		// The rows are spaced by itH (two text heights), with small extra gaps. Hit areas are yw =
		// text height + 6 tall.
		int y=cY+itH;		// 1つ目
		int y2=cY+itH*2+8;	// 2つ目
		int y3=cY+itH*3+FONTSIZE_L;	// 3つ目
		// The plain panel carries no text of its own: the title and the three rows are written on it.
		if(ntitle != 18 && ntitle != 22 && ntitle != 26) {
			this.g_setColor(Color.yellow);
			g_drawString(m1, cX + 16, cY + 20);
			this.g_setColor(Color.white);
			g_drawString(m2, cX + 16, y + yw);
			g_drawString(m3, cX + 16, y2 + yw);
			g_drawString(m4, cX + 16, y3 + yw);
		}
		
		if(ntitle == 26) {
			m1 = "  " + adpoint + " PT";
			int offX;
			if(adpoint < 10) {
				offX = 40+FONTSIZE_LL_HT;	// 0－9点
			} else if(adpoint < 100) {
				offX = 40+FONTSIZE_2L;	// 10-99点
			} else if(adpoint < 1000) {
				offX = 40+FONTSIZE_S;		// 100-999点
			} else {
				offX = 40;	// 1000点以上
			}
			offX += 8;
			g_drawString(m1,Fqweb.SCREEN_X / 2+ offX ,cY+8);
		}

		fqmain.b_Mouseinflag = false;
		//マウスによるYN選択
		if(fqmain.MouseX > cX && fqmain.MouseX < cX + sizeX &&
			fqmain.MouseY > y && fqmain.MouseY < y + yw ){
			
			fqmain.y_corsor=0;
			fqmain.b_Mouseinflag = true;
		}

		if(fqmain.MouseX > cX && fqmain.MouseX < cX + sizeX &&
			fqmain.MouseY > y2 && fqmain.MouseY < y2 + yw ){
			
			fqmain.y_corsor=1;
			fqmain.b_Mouseinflag = true;
		}

		if(fqmain.MouseX > cX && fqmain.MouseX < cX + sizeX &&
			fqmain.MouseY > y3 && fqmain.MouseY < y3 + yw ){
			
			fqmain.y_corsor=2;
			fqmain.b_Mouseinflag = true;
		}

		if(fqmain.b_KeyPressd && fqmain.Control_Key == 2){
									fqmain.y_corsor++;	fqmain.Control_Key = -1;
		}
		if(fqmain.b_KeyPressd && fqmain.Control_Key == 0){
									fqmain.y_corsor--;	fqmain.Control_Key = -1;
		}
		if(fqmain.y_corsor < 0) {	fqmain.y_corsor = 0; }
		if(fqmain.y_corsor > 2) {	fqmain.y_corsor = 2; }

		if(!fqmain.g_isTouchOK){
			this.g_setColor(new Color(1f,1f,1f));	// 白
			if(fqmain.y_corsor==0)
				this.g_drawRect(cX+4,y+1,sizeX-8,yw+4);	//枠
			else if(fqmain.y_corsor == 1)
				this.g_drawRect(cX+4,y2+1, sizeX-8,yw+4);		// 枠
			else 	this.g_drawRect(cX+4,y3+1,sizeX-8,yw+4);		// 枠
		}

		this.g_setFont(FONTSIZE_L);

		if(fqmain.b_Mouseinflag || fqmain.b_KeyPressd){
			if(fqmain.Bottan_L && !fqmain.MouseBK){

				fqmain.SE_IconON();
				fqmain.MouseBK=true;

				// This return happens after the font has been reset at 669.
				return fqmain.y_corsor;

			}
		}
		return -1;
	}


	/// <summary>
	/// Banner with portrait, name, level and IVMES text. Kinds 0, 1 and 2 differ in colour and
	/// width; any other value up to 2 falls to the red branch.
	/// </summary>
	private void message_dead(int mess_num, int hito_num, int level, int c_num){
		
		if(mess_num > 2) { return; }
		
		//枠
		int sizeX = 192;
		int sizeY = 48;
		switch(mess_num){
		case 0:
			g_setColor_b(new Color(0f,1,0f,1));	// 緑
			sizeX = YNPANEL_SIZE_Y;
			break;
		case 1:
		default:
			g_setColor_b(new Color(1f,0,0f,1));	// 赤
			sizeX = 192;
			break;
		case 2:
			g_setColor_b(new Color(0f,0,1f,1));	// 青
			sizeX = 208;
			break;
		}
		int cX=fqmain.DialogX - sizeX/2	;
		int cY = fqmain.DialogY - sizeY/2-80;

		g_drawImage(Fqweb.FQ_Icon2, cX, cY, cX + sizeX, cY + sizeY, 0, 112,  64, 128);

		g_setColor(new Color(0.2f,0.2f,0.2f));
		g_drawRect(cX+1, cY+1, sizeX-2, sizeY-2);
		g_setColor(Color.white);
		g_drawRect(cX, cY, sizeX, sizeY);
		
		// Codes are mapped to sheet cells, and the portrait is skipped when the result is
		// negative.
		c_num = allmap_chara_henkan(c_num);
		if(c_num >= 0) {
			// Cells are 64 px. c_num/4 picks the column, and c_num%4 picks every fourth row. Cell
			// 23 is taken from (320, 768).
			int charaCX = (c_num / 4) * 64;
			int charaCY = (c_num % 4) * 4 * 64;
			this.g_drawImage(Fqweb.Allchara,cX-8,cY-FONTSIZE_M,cX + 64,cY + 64,
				charaCX,charaCY,charaCX+64,charaCY+64);
		}

		suuji.Name_draw(hito_num,0,	cX + 64, cY+6,	8,false,0);	// 名前
		// Glyph codes 21 and 31 draw "Lv" and ":" through suuji.
		suuji.paint_suuji_one(21,1,	cX + 144, cY+6);							// 「Lv」
		suuji.paint_suuji_one(31,1,	cX + 144 + 8, cY+6);						// 「：」
		suuji.paint_suuji(level,1,	cX + 144 + FONTSIZE_LL_HT, cY+6);	// level

		g_drawString(IVMES[mess_num], cX+64, cY+40);

		// パルスアニメーション
		int pWT = (fqmain.Sys_fpsCount >> 2) & 3;	// 0-3
		this.g_drawImageFQ_Icon(Fqweb.FQ_Icon2,cX+sizeX+4,cY+sizeY-FONTSIZE_L,cX+sizeX+20,cY+sizeY,
			pWT*FONTSIZE_L+128, 144, pWT*FONTSIZE_L+128+FONTSIZE_L, 160);
	}

	/// <summary>
	/// Maps character codes to portrait sheet cells. Codes 79-83 share cell 34, and 85 and 87 share
	/// cell 20. Results of 64 or more become -1 (for example 86); other values, including
	/// negatives, pass through unchanged.
	/// </summary>
	private int allmap_chara_henkan(int c_num) {
		if(c_num == 69) {
			c_num = 23;
		}
		if(c_num == 70) {	//橙
			c_num = 24;		//赤まち
		}
		if(c_num == 71) {	//青
			c_num = 25;
		}
		if(c_num == 72) {	//緑
			c_num = 28;
		}
		if(c_num == 73) {	//桃
			c_num = 32;
		}
		if(c_num == 74) {	//桃
			c_num = 33;
		}

		if(c_num >= 79 && c_num < 84) {	//抗戦キャラ
			c_num = 34;
		}

		if(c_num == 84) {	//博士
			c_num = 51;
		}
		if(c_num == 85) {	//ニュース
			c_num = 20;
		}
		if(c_num == 87) {	//新聞
			c_num = 20;
		}
		
		if(c_num >= 64) { return -1; }

		return c_num;
	}

	/// <summary>
	/// Class-change banner for the member at team.hito_[m_num]. newchn picks the CCMES line (2 for
	/// unlisted classes) and, after mapping, the portrait cell.
	/// </summary>
	private void message_claschg_sub(int m_num,int newchn){

		int yy = 2;

		switch(newchn) {
		case 4:	//ファイヤー
			yy = 5;
			break;
		case 6:	//アース
			yy = 7;
			break;
		case 7:	//ウインド
			yy = 6;
			break;
		case 8:	//ライト
			yy = 3;
			break;
		case 9:	//ダーク
			yy = 2;
			break;
		case 12:	//戦士
			yy = 4;
			break;
		}

		int sizeX = 328;
		int sizeY = 48;
		g_setColor_b(new Color(0f,1,0f));	// 緑

		int cX = fqmain.DialogX - sizeX/2;
		int cY = fqmain.DialogY - sizeY/2-80;

		g_drawImage(Fqweb.FQ_Icon2, cX, cY, cX + sizeX, cY + sizeY, 128, 112,  192, 128);

		g_setColor(new Color(0.2f,0.2f,0.2f));
		g_drawRect(cX+1, cY+1, sizeX-2, sizeY-2);
		g_setColor(Color.white);
		g_drawRect(cX, cY, sizeX, sizeY);

		// Class codes below 64 keep their own value as the portrait cell.
		newchn = allmap_chara_henkan(newchn);
		if(newchn >= 0) {
			int charaCX = (newchn / 4) * 64;
			int charaCY = (newchn % 4) * 4 * 64;
			this.g_drawImage(Fqweb.Allchara,cX-8,cY-FONTSIZE_M,cX + 64,cY + 64,
				charaCX,charaCY,charaCX+64,charaCY+64);
		}
		
		suuji.Name_draw(team.hito_[m_num].HITO_NUM,0,	cX + 64, cY+6,	8,false,0);	// 名前
		suuji.paint_suuji_one(21,1,	cX + 144, cY+6);							// 「Lv」
		suuji.paint_suuji_one(31,1,	cX + 144 + 8, cY+6);						// 「：」
		suuji.paint_suuji(team.hito_[m_num].LV,1,cX + 144 + FONTSIZE_LL_HT, cY+6);	// level

		g_drawString(CCMES[yy], cX+64, cY+40);

		// パルスアニメーション
		int pWT = (fqmain.Sys_fpsCount >> 2) & 3;	// 0-3
		this.g_drawImageFQ_Icon(Fqweb.FQ_Icon2,cX+sizeX+4,cY+sizeY-FONTSIZE_L,cX+sizeX+20,cY+sizeY,
			pWT*FONTSIZE_L+128, 144, pWT*FONTSIZE_L+128+FONTSIZE_L, 160);
	}
}
