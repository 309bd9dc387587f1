using UnityEngine;

public class TeamManeger : MonoBehaviour
{
	public int[] DERU_FLG0;
	public int HirouMax;
	public Gocha[] hito_;
	public int[] LEADER;
	public int LevelMax;
	public int LifeMax;
	public int man_ar3;
	public int man_at3;
	public int man_de3;
	public int man_dr3;
	public int[] MOVE_DIR;
	public int MyStartTeam;
	public int[] NINZU;
	public int ParaMax;
	public int[] Point_cntbuf;
	public int[] Point_pobuf;
	public int[] Point_xbuf;
	public int[] Point_ybuf;
	public int[] TEKI;
	public int Total_Hito;
	public int CHN_ANGEL;
	public int CHN_BARD;
	public int CHN_BARDMAN;
	public int CHN_BOWFIGHTER;
	public int CHN_DRAGON;
	public int CHN_GAME_GURUMI;
	public int CHN_GOJI_GURUMI;
	public int CHN_INU_GURUMI;
	public int CHN_JANE;
	public int CHN_KANGOSI;
	public int CHN_KEMONOTUKAI;
	public int CHN_KNIGHT;
	public int CHN_LANCE;
	public int CHN_MAGIC_BAT;
	public int CHN_MAGICCHAN;
	public int CHN_MAKENSI;
	public int CHN_MYSOLDER;
	public int CHN_OOTAKO;
	public int CHN_OTOKO;
	public int CHN_OTOKONOKO;
	public int CHN_QUEEN;
	public int CHN_SKALHEISI;
	public int CHN_SKELFIGHTER;
	public int CHN_SKELTON;
	public int CHN_TEKISOLDER;
	public int CHN_ZOMBI;
	public int CHN_ZOMBIWOLF;
	public int HIROUBAI;
	public int HM_CONSTANTIN;
	public int HM_GOINKYO;
	public int HM_RITCHIMOND;
	public int Hp_AR;
	public int Hp_AT;
	public int Hp_CHR;
	public int Hp_DF;
	public int Hp_DR;
	public int Hp_FLAG;
	public int Hp_GETM;
	public int Hp_GETMW;
	public int Hp_GETT;
	public int Hp_GETTW;
	public int Hp_HEAL;
	public int Hp_HGUR;
	public int Hp_HIROU;
	public int Hp_HRC;
	public int Hp_ITEM;
	public int Hp_ITM2;
	public int Hp_LIFE;
	public int Hp_LV;
	public int Hp_LVC;
	public int Hp_MAP;
	public int Hp_MD;
	public int Hp_MOLA;
	public int Hp_SPED;
	public int Hp_YD;
	public int ITEM_EXCALVER;
	public int ITEM_HIKARINOISI;
	public int ITEM_HIROUKAIFUKUZAI;
	public int ITEM_IYASINOAME;
	public int ITEM_JHOHANSHILD;
	public int ITEM_KAKUREMINO;
	public int ITEM_KAMINOMEGUMI;
	public int ITEM_KEITAISYOKU;
	public int ITEM_KIZUGUSURI;
	public int ITEM_KYUUKYOKUARROW;
	public int ITEM_SYUKUFUKUNOAME;
	public int ITEM_YAKUSOU;
	public int LIFEBAI;
	public int MDAMBAI;
	public int TM_DIR;
	public int TM_FORM;
	public int TM_LEADX;
	public int TM_LEADY;
	public int TM_MAP;
	public int TM_NINZU;
	public int TM_SETFLAG;
	public int TM_TEKI;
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

	public void Get_MapDispAd(int NowMyTeam)
	{
		throw new System.NotImplementedException();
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
