using UnityEngine;

public class TeamManeger : MonoBehaviour
{
	public int[] DERU_FLG0;
	public int HirouMax = 1000;
	public Gocha[] hito_;
	public int[] LEADER;
	public int LevelMax = 30;
	public int LifeMax = 2550;
	public int man_ar3;
	public int man_at3;
	public int man_de3;
	public int man_dr3;
	public int[] MOVE_DIR;
	public int MyStartTeam;
	public int[] NINZU;
	public int ParaMax = 99;
	public int[] Point_cntbuf;
	public int[] Point_pobuf;
	public int[] Point_xbuf;
	public int[] Point_ybuf;
	public int[] TEKI;
	public int Total_Hito;
	public int CHN_ANGEL = 28;
	public int CHN_BARD = 74;
	public int CHN_BARDMAN = 41;
	public int CHN_BOWFIGHTER = 6;
	public int CHN_DRAGON = 91;
	public int CHN_GAME_GURUMI = 82;
	public int CHN_GOJI_GURUMI = 83;
	public int CHN_INU_GURUMI = 79;
	public int CHN_JANE = 23;
	public int CHN_KANGOSI = 71;
	public int CHN_KEMONOTUKAI = 72;
	public int CHN_KNIGHT = 4;
	public int CHN_LANCE = 12;
	public int CHN_MAGIC_BAT = 39;
	public int CHN_MAGICCHAN = 0;
	public int CHN_MAKENSI = 13;
	public int CHN_MYSOLDER = 9;
	public int CHN_OOTAKO = 90;
	public int CHN_OTOKO = 22;
	public int CHN_OTOKONOKO = 25;
	public int CHN_QUEEN = 55;
	public int CHN_SKALHEISI = 58;
	public int CHN_SKELFIGHTER = 85;
	public int CHN_SKELTON = 20;
	public int CHN_TEKISOLDER = 16;
	public int CHN_ZOMBI = 21;
	public int CHN_ZOMBIWOLF = 88;
	public int HIROUBAI = 10;
	public int HM_CONSTANTIN = 12;
	public int HM_GOINKYO = 9;
	public int HM_RITCHIMOND = 0;
	public int Hp_AR = 6;
	public int Hp_AT = 5;
	public int Hp_CHR = 0;
	public int Hp_DF = 7;
	public int Hp_DR = 8;
	public int Hp_FLAG = 19;
	public int Hp_GETM = 18;
	public int Hp_GETMW = 24;
	public int Hp_GETT = 17;
	public int Hp_GETTW = 22;
	public int Hp_HEAL = 4;
	public int Hp_HGUR = 11;
	public int Hp_HIROU = 12;
	public int Hp_HRC = 21;
	public int Hp_ITEM = 15;
	public int Hp_ITM2 = 16;
	public int Hp_LIFE = 3;
	public int Hp_LV = 1;
	public int Hp_LVC = 2;
	public int Hp_MAP = 20;
	public int Hp_MD = 10;
	public int Hp_MOLA = 13;
	public int Hp_SPED = 14;
	public int Hp_YD = 9;
	public int ITEM_EXCALVER = 11;
	public int ITEM_HIKARINOISI = 10;
	public int ITEM_HIROUKAIFUKUZAI = 4;
	public int ITEM_IYASINOAME = 9;
	public int ITEM_JHOHANSHILD = 13;
	public int ITEM_KAKUREMINO = 8;
	public int ITEM_KAMINOMEGUMI = 6;
	public int ITEM_KEITAISYOKU = 3;
	public int ITEM_KIZUGUSURI = 2;
	public int ITEM_KYUUKYOKUARROW = 15;
	public int ITEM_SYUKUFUKUNOAME = 5;
	public int ITEM_YAKUSOU = 1;
	public int LIFEBAI = 10;
	public int MDAMBAI = 10;
	public int TM_DIR = 9;
	public int TM_FORM = 4;
	public int TM_LEADX = 5;
	public int TM_LEADY = 7;
	public int TM_MAP = 0;
	public int TM_NINZU = 1;
	public int TM_SETFLAG = 3;
	public int TM_TEKI = 2;
	public int TOPHITO;
	public void allhito_dasu()
	{
		throw new System.NotImplementedException();
	}

	public void bougr(int Control_Hito)
	{
		throw new System.NotImplementedException();
	}

	public int bougyoritu(int item, int baseValue, int p2, int p3)
	{
		throw new System.NotImplementedException();
	}

	public int bougyoryoku(int item, int baseValue, int p2, int p3)
	{
		throw new System.NotImplementedException();
	}

	public bool check_load_all_chara()
	{
		throw new System.NotImplementedException();
	}

	public int CLACHA_ATR_GET(int c_change_newchn, int p1)
	{
		throw new System.NotImplementedException();
	}

	public int Control_Hito_muku(int toosi_num)
	{
		throw new System.NotImplementedException();
	}

	public void dead(int toosi_num, int aite_a)
	{
		throw new System.NotImplementedException();
	}

	public void form_change(int NowMyTeam, int a)
	{
		throw new System.NotImplementedException();
	}

	public void form_tuibi_in(float f_X, float f_Y)
	{
		throw new System.NotImplementedException();
	}

	public int Formation_abs_(int tm_pos1)
	{
		throw new System.NotImplementedException();
	}

	public int Formation_X(int f, int j)
	{
		throw new System.NotImplementedException();
	}

	public int Formation_Y(int f, int j)
	{
		throw new System.NotImplementedException();
	}

	public int get_clschg_hito(int c_change_pos)
	{
		throw new System.NotImplementedException();
	}

	// The field view centred on the leader's place kept for team NowMyTeam.
	public void Get_MapDispAd(int NowMyTeam)
	{
		GameObject mc = GameObject.Find("MainCamera");
		Main m = mc.GetComponent<Main>();
		int x = m.Get_grbuf(NowMyTeam, TM_LEADX) + (m.Get_grbuf(NowMyTeam, TM_LEADX + 1) << 8);
		int y = m.Get_grbuf(NowMyTeam, TM_LEADY) + (m.Get_grbuf(NowMyTeam, TM_LEADY + 1) << 8);
		mc.GetComponent<Grand>().Hito_screen_d(x * 16f, y * 16f, 0);
	}

	public int GetBoss(int param)
	{
		throw new System.NotImplementedException();
	}

	public void givedam(int attacker, int target, int damage, bool flag)
	{
		throw new System.NotImplementedException();
	}

	public int heal(int toosi_num)
	{
		throw new System.NotImplementedException();
	}

	public int heal_item(int item, int baseValue, int p2)
	{
		throw new System.NotImplementedException();
	}

	public int hito_check_dir(int toosi_num, float f_X, float f_Y, int dir, int flag)
	{
		throw new System.NotImplementedException();
	}

	public int hito_check_dir_c(int toosi_num, float f_X, float f_Y, int dir, int p4)
	{
		throw new System.NotImplementedException();
	}

	public int Hito_CHN(int tm_boss)
	{
		throw new System.NotImplementedException();
	}

	public int Hito_CUNT2(int i)
	{
		throw new System.NotImplementedException();
	}

	public int Hito_DIR(int tm_boss)
	{
		throw new System.NotImplementedException();
	}

	public float Hito_f_X(int Control_Hito)
	{
		throw new System.NotImplementedException();
	}

	public float Hito_f_Y(int Control_Hito)
	{
		throw new System.NotImplementedException();
	}

	public int Hito_FLG1(int i)
	{
		throw new System.NotImplementedException();
	}

	public float Hito_fY(int aite_d)
	{
		throw new System.NotImplementedException();
	}

	public int hito_kasanari_check(int toosi_num, float f_X, float f_Y, int c_size, int p4)
	{
		throw new System.NotImplementedException();
	}

	public void hito_nerai_set(int toosi_num, int tm_boss, int temp_)
	{
		throw new System.NotImplementedException();
	}

	public int hito_nukaiai_dir(int toosi_num, int p)
	{
		throw new System.NotImplementedException();
	}

	public int hito_search_num(int toosi_num, int aite_d, int k_sartch)
	{
		throw new System.NotImplementedException();
	}

	public float Hito_XMOKU(int tm_boss)
	{
		throw new System.NotImplementedException();
	}

	public float Hito_YMOKU(int tm_boss)
	{
		throw new System.NotImplementedException();
	}

	public int Hito_ZOKUA(int aite_a)
	{
		throw new System.NotImplementedException();
	}

	public int Hito_ZOKUJ(int Control_Hito)
	{
		throw new System.NotImplementedException();
	}

	public void HitoToGrBuf(int MyStartTeam)
	{
		throw new System.NotImplementedException();
	}

	public bool knock(int toosi_num, int p, int p2, int p3)
	{
		throw new System.NotImplementedException();
	}

	public int kougekiritu(int item, int baseValue, int p2, int p3)
	{
		throw new System.NotImplementedException();
	}

	public int kougekiryoku(int item, int baseValue, int p2, int p3)
	{
		throw new System.NotImplementedException();
	}

	public void kougr(int Control_Hito)
	{
		throw new System.NotImplementedException();
	}

	public void levelup(int aite_a, int p1, int k_yumi_nige)
	{
		throw new System.NotImplementedException();
	}

	public void load_all_chara()
	{
		throw new System.NotImplementedException();
	}

	public void Magic_Escape(int hito)
	{
		throw new System.NotImplementedException();
	}

	public void MaigoCheck()
	{
		throw new System.NotImplementedException();
	}

	public bool map_damege(int toosi_num)
	{
		throw new System.NotImplementedException();
	}

	public bool map_houkou_atari(int dir, int mx, int my, int toosi_num)
	{
		throw new System.NotImplementedException();
	}

	public int map_speed(int toosi_num)
	{
		throw new System.NotImplementedException();
	}

	public void mess_fukidasi_set(int s_ccc, int drawx, int drawy, int zokuj)
	{
		throw new System.NotImplementedException();
	}

	public int message_claschg_check(int c_change_h_num)
	{
		throw new System.NotImplementedException();
	}

	public int mikata_engo(int toosi_num, float f_X, float f_Y, int k_sartch, int p4, int p5)
	{
		throw new System.NotImplementedException();
	}

	public int MikataTuikaButai(int kazu, int s_chn, int level, int hito_toosinum)
	{
		throw new System.NotImplementedException();
	}

	public void Monst_Set141()
	{
		throw new System.NotImplementedException();
	}

	public void Monst_Set145()
	{
		throw new System.NotImplementedException();
	}

	public void MyTeam_MapOut(int which, int dir)
	{
		throw new System.NotImplementedException();
	}

	public bool NextMap_check(int which)
	{
		throw new System.NotImplementedException();
	}

	public void nova_damege(float f_X, float f_Y)
	{
		throw new System.NotImplementedException();
	}

	public int onfire_line(int toosi_num, float f_X, float f_Y, int k_yumi_fire, int t_myteam)
	{
		throw new System.NotImplementedException();
	}

	public void paint_team()
	{
		throw new System.NotImplementedException();
	}

	public void random_mawari_check(int toosi_num)
	{
		throw new System.NotImplementedException();
	}

	public void Set_CTOK(int i_EventTooshiNum, int param)
	{
		throw new System.NotImplementedException();
	}

	public void Set_KyouseiDir(int i_EventTooshiNum, int param)
	{
		throw new System.NotImplementedException();
	}

	public void Set_KyouseiMove(int i_EventTooshiNum, int param)
	{
		throw new System.NotImplementedException();
	}

	public void Set_KyouseiMoveDir(int i_EventTooshiNum, int param)
	{
		throw new System.NotImplementedException();
	}

	public void Set_KyouseiX(int i_EventTooshiNum, int param)
	{
		throw new System.NotImplementedException();
	}

	public void Set_KyouseiY(int i_EventTooshiNum, int param)
	{
		throw new System.NotImplementedException();
	}

	public void Set_Pat(int i_EventTooshiNum, int param)
	{
		throw new System.NotImplementedException();
	}

	public void Set_PatRepeat(int i_EventTooshiNum, int param)
	{
		throw new System.NotImplementedException();
	}

	public void Set_TeamPat(int i_EventTeamNum, int param)
	{
		throw new System.NotImplementedException();
	}

	public void Set_TeamStop(int i_EventTeamNum, int param)
	{
		throw new System.NotImplementedException();
	}

	public void Set_TyouninMAxSpeed(int i_EventTooshiNum)
	{
		throw new System.NotImplementedException();
	}

	public void Set_TyouninSpeed(int i_EventTooshiNum, int param)
	{
		throw new System.NotImplementedException();
	}

	public void Set_TyouninStop(int i_EventTooshiNum, int param)
	{
		throw new System.NotImplementedException();
	}

	public void SetNextMapNum()
	{
		throw new System.NotImplementedException();
	}

	public void SetNextMapNumSet()
	{
		throw new System.NotImplementedException();
	}

	public bool sonzai_chk(int tm_boss)
	{
		throw new System.NotImplementedException();
	}

	public int Syoukan_MIkataTuikaInit(int kazu, int s_chn, int jyumyou, int level, int hito, int len)
	{
		throw new System.NotImplementedException();
	}

	public int Syoukan_TekiTuikaInit(int kazu_max, int num, int yuusen, int teki_kankei, int hito_toosinum, int jumyou)
	{
		throw new System.NotImplementedException();
	}

	public void Team_Back(int NowMyTeam, int MyStartTeam)
	{
		throw new System.NotImplementedException();
	}

	public void Team_IrekaeInit()
	{
		throw new System.NotImplementedException();
	}

	public void team_nakamairi(int mode)
	{
		throw new System.NotImplementedException();
	}

	public int teki_check(int toosi_num)
	{
		throw new System.NotImplementedException();
	}

	public void teki_hit_check(int toosi_num)
	{
		throw new System.NotImplementedException();
	}

	public int teki_search(int toosi_num, float f_X, float f_Y, int k_sartch, int p4, int j)
	{
		throw new System.NotImplementedException();
	}

	public int teki_search_ja(int toosi_num, float f_X, float f_Y, int p3, int p4, int p5)
	{
		throw new System.NotImplementedException();
	}

	public int teki_search_op1(int toosi_num, float f_X, float f_Y, int k_sartch, int p4, int p5)
	{
		throw new System.NotImplementedException();
	}

	public int teki_search_thunder(int hito, float x, float y, float p3)
	{
		throw new System.NotImplementedException();
	}

	public void Zako_AllZokuJ(int param)
	{
		throw new System.NotImplementedException();
	}

	public void Zako_AllZokuJ_T(int param)
	{
		throw new System.NotImplementedException();
	}

	public void Zako_Dasu(int param)
	{
		throw new System.NotImplementedException();
	}

	public void Zako_free(int param)
	{
		throw new System.NotImplementedException();
	}

	public void Zako_Kieru(int param)
	{
		throw new System.NotImplementedException();
	}

	public void Zako_off(int param)
	{
		throw new System.NotImplementedException();
	}

	public int Zako_sarch(int param)
	{
		throw new System.NotImplementedException();
	}

}
