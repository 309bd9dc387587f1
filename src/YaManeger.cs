/*
 * Manages a fixed pool of 64 projectile and effect slots and applies spell effects to the units
 * held by TeamManeger. Each slot pairs a Tama instance with a flag word: bit 0x8000 marks the slot
 * as placed on the map, and bit 8 marks it as no longer needed. Ya_Init is the entry point for
 * every projectile or spell kind. It either claims a slot through Ya_SetOne or works directly on
 * TeamManeger's units (panic, power change, healing, class change, summons). Each frame,
 * update_tama and paint_tama walk the live slots, and Ya_damege scans the same slots to find the
 * first shot that hurts a given unit. All work goes through references to Main, FQWEB and
 * TeamManeger, which Awake fetches from the MainCamera object.
 */
using System;
using UnityEngine;

public class YaManeger : MonoBehaviour
{
	// 공개 변수(Public Variables)
	public Tama[] tama = new Tama[100];		// Tama인스턴스 배열
	/// <summary>
	/// Per-slot flag word that runs parallel to tama. Ya_SetOne and the per-frame loops test bit
	/// 0x8000 (placed) and bit 8 (not needed) in it.
	/// </summary>
	public int[] YA_DERU_FLG0 = new int[100];		// 플래그 배열
	
	// 정적 변수(파일 유효범위 내에서만 참조되는 변수)
	private static FQWEB Fqweb;
	private static Main fqmain;
	private static TeamManeger team;
	private static GameObject MainCamera = null;

	/// <summary>
	/// Must run before any other method here, since everything else dereferences fqmain, team or
	/// Fqweb.
	/// </summary>
	void Awake()
	{
		// Prepare reference...
		MainCamera = GameObject.Find("MainCamera");	//	MainCamera 오브젝트에 부착되어 있음.
		Fqweb = MainCamera.GetComponent<FQWEB>();
		fqmain = MainCamera.GetComponent<Main>();
		team = MainCamera.GetComponent<TeamManeger>();
		Debug.Log("- YaManeger construct done! ");
	}

	void Start()
	{
		// Sets each of the 64 slots to 0x0F, which leaves 0x8000 clear so Ya_SetOne treats the
		// slot as free, and sets bit 8 so the update and paint loops skip it.
		for (int ia = 0; ia < 64; ia++)
		{
			YA_DERU_FLG0[ia] = 0x0F;
			// The arguments come from the slot index. For example, slot 10 passes 10, 10, 5, 2, 14
			// and 15.0f.
			fqmain.SetTama(ia, ia, ia / 2, 2, 12 + ia / 4, 15.0f);
		}
		// Adds one to a counter on Main after all 64 slots have been prepared.
		fqmain.YaManeger_Start++;
	}
	
	
	/// <summary>
	// 유닛 배열 변수 초기화
	/// <summary>
	public void Init_YaManeger()
	{
		// Resets the pool between uses. Placed slots are released through Main first, and then
		// every slot gets its low four bits set, bit 8 included.
		for(int ia=0; ia< 64; ia++)
		{
			if ((YA_DERU_FLG0[ia] & 0x8000) != 0)
			{	//	맵에 배치되어 있으면 해제
				fqmain.TamaCls(ia);
			}
			// This only ORs bits in; it does not clear 0x8000 itself.
			YA_DERU_FLG0[ia] |= 0x0F;
		}
	}
	
	
	/// <summary>
	/// Update Tama 상태.
	/// <summary>
	public void update_tama()
	{
        // A slot is updated only when it is placed and not marked as unneeded. The same filter is
        // used by paint_tama.
        for(int ia=0; ia< 64; ia++)
        {
			if ( (YA_DERU_FLG0[ia] & 0x8000) != 0 &&
			     (YA_DERU_FLG0[ia] & 8) == 0)
			{	// 맵에 배치되어 있지만 필요 없어진 것이 아니라면, 상태 갱신
				tama[ia].update_tamaone();

				// Once a chn 3 shot reaches FC 1, it spawns a chn 2 shot at its own position. That
				// shot has fc 4, pow 10, no target and the owner's ZOKUJ.
				if (tama[ia].CHN == 3 && tama[ia].FC == 1)
                {	//	追加分 99.09.06
                    // Ya_SetOne takes the lowest free slot. If that slot's index is above ia, the
                    // new shot is updated later in this same pass; otherwise its first update
                    // happens on the next call.
                    Ya_SetOne(4, 2, tama[ia].HITO, -1, tama[ia].f_X, tama[ia].f_Y, 0, 10, tama[ia].ZOKUJ, 0);
                }
				// Shots of chn 17 and 23 likewise spawn a chn 5 shot (fc 16) when their FC reaches
				// 1.
				if (tama[ia].CHN == 17 || tama[ia].CHN == 23)
				{
					if (tama[ia].FC == 1)
					{
						Ya_SetOne(16, 5, tama[ia].HITO, -1,
						          tama[ia].f_X, tama[ia].f_Y, 0, 10, tama[ia].ZOKUJ, 0);
					}
				}
            }
        }
    }
	
	
	/// <summary>
	/// 유효한 유닛 인스턴스 호출(그려내기: draw) 함수 호출
	/// <summary>
	public void paint_tama()
	{
        // Drawing uses exactly the same live-slot test as update_tama, so anything updated is also
        // painted.
        for(int ia=0; ia< 64; ia++)
        {
			if ( (YA_DERU_FLG0[ia] & 0x8000) != 0 &&
			     (YA_DERU_FLG0[ia] & 8) == 0)
			{	// 맵에 배치되어 있지만 필요 없어진 것이 아니라면
				tama[ia].paint_tamaone();
			}
		}
    }
	
	
	/// <summary>
	/// 투사체 처음 배치.
	/// <summary>
	public bool Ya_SetOne(int fc, int chn, int hito, int aite,
	                      float x, float y, int dir, int pow, int zokuj, int item)
	{
		// The accepted area is half-open. For example, x equal to MAP_XS is placed, but x equal to
		// MAP_XE is rejected with no slot used.
		if ( x < fqmain.MAP_XS || y < fqmain.MAP_YS
			|| x >= fqmain.MAP_XE ||y >= fqmain.MAP_YE)
		{	// Out of range, nothing to do
			return false;
		}
		
		// First-fit search. The lowest slot without 0x8000 is claimed, so a freed low slot is
		// reused before any higher one.
		for(int ia=0; ia< 64; ia++)
		{
			if ((YA_DERU_FLG0[ia] & 0x8000) == 0)
			{	// 맵에 배치되어 있지 않으면
				// Tamasetdasu is called before Tama_Init, and the flags are set afterwards. The
				// slot is marked placed (0x8000) and bit 8 is cleared so the update and paint
				// loops pick it up.
				fqmain.Tamasetdasu(ia);		// 배치 순서.
				tama[ia].Tama_Init(ia, fc, chn, hito, aite, x, y, dir, pow, zokuj, item);
				YA_DERU_FLG0[ia] |= 0x8000;
				YA_DERU_FLG0[ia] &= ~8;	// FLG0 &= 0xFFF7
				return true;
			}
		}
		// Reached when all 64 slots are placed. The shot is then dropped, and callers such as
		// Ya_Init cases 8, 21 and 23 ignore this result.
		return false;
	}
	
	
	/// <summary>
	/// 마법의 영향 범위 확인
	/// </summary>
	private bool Magic_PANIC_COUNT_chek(float fmx, float fmy, float len, int zoku, int zokutype)
	{
		// Pre-check for Magic_attack. It returns false if any eligible unit inside the radius that
		// matches the zokutype filter already has a running PANIC_COUNT, so a single affected unit
		// vetoes the whole cast.
		int chn_yu;
		if (team.Total_Hito == 0)
		{	// 유닛이 없으면 종료
			return false;
		}
		
		// A unit is eligible only when its team flag has bit 8 clear and 0x8000 set, its FLG0 has
		// 0x80 set and a zero low nibble, and its FLG2 bits 0x30 are clear. Every magic routine
		// below repeats this filter.
		for (int ia = 0; ia < team.Total_Hito; ia++)
		{
			if ( (team.DERU_FLG0[ia] & 8)  == 0 &&
			    (team.DERU_FLG0[ia] & 0x8000) != 0 &&
			    (team.hito_[ia].FLG0 & 0x80) != 0 &&
			    (team.hito_[ia].FLG0 & 0x0F) == 0 &&
			    (team.hito_[ia].FLG2 & 0x30) == 0)
			{
				float use_x = team.hito_[ia].f_X;
				float use_y = team.hito_[ia].f_Y;
				
				if (fqmain.Hani_chk(fmx, fmy, use_x, use_y, len) == true)
				{
					// The filters match those in Magic_attack. Type 3 counts units whose ZOKUJ
					// differs from zoku and that have MTOK bit 0x40. Type 2 compares ZOKUJ, type 1
					// compares ZOKUA, and any other type counts every unit.
					if (zokutype == 3)
					{	// 전체
						chn_yu = team.hito_[ia].ZOKUJ;
						if (chn_yu != zoku
						    && (team.hito_[ia].MTOK & 0x40) != 0
						    && team.hito_[ia].PANIC_COUNT > 0)
						{	// 불사였으니까, 또 불사를 걸면 걸리지 않는다.
							return false;
						}
					}
					else if (zokutype == 2)
					{	//	전투시는 적끼리.
						chn_yu = team.hito_[ia].ZOKUJ;
						if (chn_yu == zoku && team.hito_[ia].PANIC_COUNT > 0)
						{
							return false;
						}
					}
					else if (zokutype == 1)
					{	//	전투시는 아군끼리.
						chn_yu = team.hito_[ia].ZOKUA;
						if (chn_yu == zoku && team.hito_[ia].PANIC_COUNT > 0)
						{
							return false;
						}
					}
					else
					{	//	상관없이 충돌.
						if (team.hito_[ia].PANIC_COUNT > 0)
						{
							return false;
						}
					}
				}
			}
		}
		
		return true;
	}
	
	
	/// <summary>
	/// 마법 효과 reflect action
	/// </summary>
	public bool Magic_attack(int hito, float fmx, float fmy, float len,
					   Int32 kind, Int32 count, Int32 cout_rand, Int32 aite, int zoku, int zokutype, int rate)
	{
		int chn_ur, ia;
		float use_x, use_y;
		int temp = 0;
		bool rateup = true;
		bool check = false;
		
		// The veto runs first, so no unit is changed when any target in range is already panicked.
		if (Magic_PANIC_COUNT_chek(fmx, fmy, len, zoku, zokutype) == false)
			return false;
		
		if (team.Total_Hito == 0)
		{	//	キャラがいないんならもう帰る。
			return false;
		}
		
		for (ia = 0; ia < team.Total_Hito; ia++)
		{
			if ( (team.DERU_FLG0[ia] & 8)  == 0 &&
			    (team.DERU_FLG0[ia] & 0x8000) != 0 &&
			    (team.hito_[ia].FLG0 & 0x80)   != 0 &&
			    (team.hito_[ia].FLG0 & 0x0F)== 0 &&
			    (team.hito_[ia].FLG2 & 0x30) == 0)
			{	//	無効になっていないキャラのとき
				// Each eligible unit gets its own roll against rate, which acts as a percentage
				// tested against fqmain.random(100). Units in the same blast can therefore be hit
				// or missed independently.
				use_x = team.hito_[ia].f_X;
				use_y = team.hito_[ia].f_Y;
				//	確率をかけれるかチェック
				if (rate > fqmain.random(100))
					rateup = true;
				else
					rateup = false;
				
				// The range test and the roll must both pass. The zokutype branches below choose
				// which units are then affected, using the same filters as the pre-check.
				if (fqmain.Hani_chk(fmx, fmy, use_x, use_y, len)  == true && rateup == true)
				{	// 영향 범위 내라면
					if (zokutype == 3)
					{	// 전체
						chn_ur = team.hito_[ia].ZOKUJ;
						if (chn_ur != zoku && (team.hito_[ia].MTOK & 0x40) != 0)
						{	//	不死ならば
							team.hito_[ia].AITE_A = aite;
							team.hito_[ia].PANIC_KIND = kind;
							if (cout_rand > 0) {
								temp = fqmain.random(cout_rand);
							}
							// temp is changed only when cout_rand is positive. With cout_rand 0
							// the duration is exactly count, while for example count 600 and
							// cout_rand 500 gives 600 plus a fresh random(500) per unit.
							team.hito_[ia].PANIC_COUNT = count + temp;
							// Kinds 3 to 5 swap the unit's ZOKUJ and ZOKUA and set FLG2 bit
							// 0x10000. Only this path sets check.
							if (kind >= 3 && kind <= 5)
							{	//	ズゴーなら思考ルーチン切り替え
								chn_ur = team.hito_[ia].ZOKUJ;
								team.hito_[ia].ZOKUJ = team.hito_[ia].ZOKUA;
								team.hito_[ia].ZOKUA = chn_ur;
								team.hito_[ia].FLG2 |= 0x10000;
								check = true;
							}
						}
					}
					else if (zokutype == 2)
					{	//	敵のみ対象
						chn_ur = team.hito_[ia].ZOKUJ;
						if (chn_ur == zoku)
						{
							team.hito_[ia].AITE_A = aite;
							team.hito_[ia].PANIC_KIND = kind;
							if (cout_rand > 0) {
								temp = fqmain.random(cout_rand);
							}
							team.hito_[ia].PANIC_COUNT = count + temp;
							if (kind >= 3 && kind <= 5)
							{	//	ズゴーなら思考ルーチン切り替え
								chn_ur = team.hito_[ia].ZOKUJ;
								team.hito_[ia].ZOKUJ = team.hito_[ia].ZOKUA;
								team.hito_[ia].ZOKUA = chn_ur;
								team.hito_[ia].FLG2 |= 0x10000;
								check = true;
							}
						}
					}
					else if (zokutype == 1)
					{	//	味方のみ対象
						chn_ur = team.hito_[ia].ZOKUA;
						if (chn_ur == zoku)
						{
							team.hito_[ia].AITE_A = aite;
							team.hito_[ia].PANIC_KIND = kind;
							if (cout_rand > 0) {
								temp = fqmain.random(cout_rand);
							}
							team.hito_[ia].PANIC_COUNT = count + temp;
							if (kind >= 3 && kind <= 5)
							{
								chn_ur = team.hito_[ia].ZOKUJ;
								team.hito_[ia].ZOKUJ = team.hito_[ia].ZOKUA;
								team.hito_[ia].ZOKUA = chn_ur;
								team.hito_[ia].FLG2 |= 0x10000;
								check = true;
							}
						}
					}
					else
					{   //  関係なくあたる。
						team.hito_[ia].AITE_A = aite;
						team.hito_[ia].PANIC_KIND = kind;
						if (cout_rand > 0) {
							temp = fqmain.random(cout_rand);
						}
						team.hito_[ia].PANIC_COUNT = count + temp;
						if (kind >= 3 && kind <= 5)
						{
							chn_ur = team.hito_[ia].ZOKUJ;
							team.hito_[ia].ZOKUJ = team.hito_[ia].ZOKUA;
							team.hito_[ia].ZOKUA = chn_ur;
							team.hito_[ia].FLG2 |= 0x10000;
							check =  true;
						}
					}
				}
			}
		}
		// True only if at least one unit was switched by kinds 3 to 5. A cast that applied kind 1
		// or 2 panic to units still returns false.
		return check;
	}
	
	
	/**
	 * 술법 효과 유효 범위 내 확인
	 */
	private bool Magic_POWUP_COUNT_chek(float fmx, float fmy, float len,
										int zoku, int zokutype)
	{
		// Pre-check for Magic_poweup. It vetoes the cast if any matching unit in range has a
		// running POWUP_COUNT with a POWUP_KIND other than 1. There is no type 3 branch, so type 3
		// falls through to the every-unit case.
		int chn_yu;
		if (team.Total_Hito == 0)
		{	// 유닛이 없으면 종료
			return false;
		}
		
		for (int ia = 0; ia < team.Total_Hito; ia++)
		{
			if ( (team.DERU_FLG0[ia] & 8)  == 0 &&
			    (team.DERU_FLG0[ia] & 0x8000) != 0 &&
			    (team.hito_[ia].FLG0 & 0x80) != 0 &&
			    (team.hito_[ia].FLG0 & 0x0F) == 0
			    && (team.hito_[ia].FLG2 & 0x30) == 0)
			{
				float use_x = team.hito_[ia].f_X;
				float use_y = team.hito_[ia].f_Y;
				if (fqmain.Hani_chk(fmx, fmy, use_x, use_y, len) == true)
				{	// 범위 내
					if (zokutype == 2)
					{	//	敵対象
						chn_yu = team.hito_[ia].ZOKUJ;
						if (chn_yu == zoku)
						{
							if (team.hito_[ia].POWUP_COUNT > 0 &&
							    team.hito_[ia].POWUP_KIND != 1)
							{
								return false;
							}
						}
					}
					else if (zokutype == 1)
					{	//	味方対象
						chn_yu = team.hito_[ia].ZOKUA;
						if (chn_yu == zoku)
						{
							if (team.hito_[ia].POWUP_COUNT > 0 &&
							    team.hito_[ia].POWUP_KIND != 1)
							{
								return false;
							}
						}
					}
					else
					{
						// Units whose POWUP_KIND is 1 never block the cast, even while their count
						// is running.
						if (team.hito_[ia].POWUP_COUNT > 0 &&
						    team.hito_[ia].POWUP_KIND != 1)
						{
							return false;
						}
					}
				}
			}
		}
		
		return true;
	}


	/**
	 * 마법에 영향을 받는 인물일 때,
	 * 상태 변경 처리
	 */
	private bool Magic_poweup(int hito, float fmx, float fmy, float len,
							  int kind, int count, int cout_rand,
							  int aite, int zoku, int zokutype,
							  int ookisa, int offset, int rate)
	{
		int att,ia;
		int temp = 0;
		float use_x, use_y;
		bool rateup = true;
		bool check = false;
		
		// After the veto passes, each unit still needs its own rate roll and must be inside the
		// radius.
		if(Magic_POWUP_COUNT_chek(fmx, fmy, len, zoku, zokutype) == false)
			return false;
		
		if (team.Total_Hito == 0)
		{	//	キャラがいないんならもう帰る。
			return false;
		}
		
		for (ia = 0; ia < team.Total_Hito; ia++)
		{
			if ( (team.DERU_FLG0[ia] & 8)  == 0 &&
			    (team.DERU_FLG0[ia] & 0x8000) != 0 &&
			    (team.hito_[ia].FLG0 & 0x80) != 0 &&
			    (team.hito_[ia].FLG0 & 0x0F) == 0 &&
			    (team.hito_[ia].FLG2 & 0x30) == 0)
			{	//	無効になっていないキャラのとき
				use_x = team.hito_[ia].f_X;
				use_y = team.hito_[ia].f_Y;
				//	確率をかけれるかチェック
				if (rate > fqmain.random(100))
					rateup = true;
				else
					rateup = false;
				
				if (fqmain.Hani_chk(fmx, fmy, use_x, use_y, len) == true && rateup == true)
				{	// Magic의 영향 범위 내면
					if (zokutype == 2)
					{	// 적원
						att= team.hito_[ia].ZOKUJ;
						if (att == zoku)
						{
							// A unit is changed only if its POWUP_KIND is not 1 and its
							// POWUP_COUNT is zero, so a running effect is never overwritten.
							if (team.hito_[ia].POWUP_KIND != 1 &&
								team.hito_[ia].POWUP_COUNT == 0)
							{
								team.hito_[ia].AITE_A = aite;
								team.hito_[ia].POWUP_KIND = kind;
								if (cout_rand > 0) {
									temp = fqmain.random(cout_rand);
								}
								team.hito_[ia].POWUP_COUNT = count + temp;
								// ookisa becomes POWUP_SIZE and may be negative. For example,
								// Ya_Init case 15 passes -10, -5 or -15.
								team.hito_[ia].POWUP_SIZE = ookisa;
								team.hito_[ia].POWUPDISPC = offset;
								check = true;
							}
						}
					}
					else if (zokutype == 1)
					{	// 아군
						att= team.hito_[ia].ZOKUA;
						if (att == zoku)
						{
							if (team.hito_[ia].POWUP_KIND != 1 &&
								team.hito_[ia].POWUP_COUNT == 0)
							{
								team.hito_[ia].AITE_A = aite;
								team.hito_[ia].POWUP_KIND = kind;
								if (cout_rand > 0) {
									temp = fqmain.random(cout_rand);
								}
								team.hito_[ia].POWUP_COUNT = count + temp;
								team.hito_[ia].POWUP_SIZE = ookisa;
								team.hito_[ia].POWUPDISPC = offset;
								check = true;
							}
						}
					}
					else
					{	// 소속 무관
						if (team.hito_[ia].POWUP_KIND != 1 &&
							team.hito_[ia].POWUP_COUNT == 0)
						{
							team.hito_[ia].AITE_A = aite;
							team.hito_[ia].POWUP_KIND = kind;
							if (cout_rand > 0) {
								temp = fqmain.random(cout_rand);
							}
							team.hito_[ia].POWUP_COUNT = count + temp;
							team.hito_[ia].POWUP_SIZE = ookisa;
							team.hito_[ia].POWUPDISPC = offset;
							check = true;
						}
					}
				}
			}
		}
		// True if at least one unit received the effect.
		return check;
	}
	
	
	/**
	 * 회복 처리
	 */
	private void Magic_kaifuku(int hito, float fmx, float fmy, float len,
							   int kind,
							   int zoku, int zokutype, int ookisa, int rate)
	{
		int att, ia;
		float use_x, use_y;
		bool check = true;
		
		// Healing has no pre-check and returns nothing. It only writes target values; how
		// LIFE_TARGET and FATIG_TARGET are used later is decided elsewhere.
		if (team.Total_Hito == 0)
		{	//	キャラがいないんならもう帰る。
			return;
		}
		
		for (ia = 0; ia < team.Total_Hito; ia++)
		{
			if ( (team.DERU_FLG0[ia] & 8)  == 0 &&
			    (team.DERU_FLG0[ia] & 0x8000) != 0 &&
			    (team.hito_[ia].FLG0 & 0x80)   != 0 &&
			    (team.hito_[ia].FLG0 & 0x0F)== 0 &&
			    (team.hito_[ia].FLG2 & 0x30) == 0)
			{	//	無効になっていないキャラのとき
				use_x = team.hito_[ia].f_X;
				use_y = team.hito_[ia].f_Y;
				//	確率をかけれるかチェック
				if (rate > fqmain.random(100))
					check = true;
				else
					check = false;
				
				if (fqmain.Hani_chk(fmx, fmy, use_x, use_y, len) == true && check == true)
				{	// 영향 범위 내면
					if (zokutype == 2)
					{	// 적
						att= team.hito_[ia].ZOKUJ;
						if (att == zoku)
						{
							// Kind 0 writes ookisa to LIFE_TARGET, and every other kind writes it
							// to FATIG_TARGET. For example, Ya_Init case 20 with item 12 sets
							// FATIG_TARGET to 250 within radius 50.
							if (kind == 0)
							{
								team.hito_[ia].LIFE_TARGET = ookisa;
							}
							else
							{
								team.hito_[ia].FATIG_TARGET = ookisa;
							}
						}
					}
					else if (zokutype == 1)
					{	// 아군
						att= team.hito_[ia].ZOKUA;
						if (att == zoku)
						{
							if (kind == 0)
							{
								team.hito_[ia].LIFE_TARGET = ookisa;
							}
							else
							{
								team.hito_[ia].FATIG_TARGET = ookisa;
							}
						}
					}
					else
					{	// 소속 무관
						if (kind == 0)
						{
							team.hito_[ia].LIFE_TARGET = ookisa;
						}
						else
						{
							team.hito_[ia].FATIG_TARGET = ookisa;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Process Fukkatunoishi
	/// </summary>
	private bool Fukkatunoishi(int hito, int zoku, bool flag = false)
	{	
		bool nyu = false;
		
		if (team.Total_Hito == 0)
		{	//	キャラがいないんならもう帰る。
			return nyu;
		}
		
		for (int ia = 0; ia < team.Total_Hito; ia++)
		{
			// This filter differs from the magic routines. It skips FLG2, excludes the caster
			// hito, and requires FLG0 bit 0x80 only when flag is false.
			if ( (team.DERU_FLG0[ia] & 8)  == 0 &&
			    (team.DERU_FLG0[ia] & 0x8000) != 0 &&
			    (team.hito_[ia].FLG0 & 0x0F)== 0 &&
			    ia != hito)
			{	//	無効になっていないキャラのとき
				//	キャラのタイプ変更
				if ( (team.hito_[ia].FLG0 & 0x80) != 0 || flag)
				{
					// The new class depends on ZOKUA. Units matching zoku turn from CHN_SKALHEISI,
					// CHN_SKELFIGHTER or CHN_ZOMBI into LANCE, MAKENSI or TEKISOLDER. Other units
					// turn from SKALHEISI, ZOMBI or SKELTON into MYSOLDER, OTOKO or OTOKO, and any
					// other CHN is left alone.
					if (team.hito_[ia].ZOKUA == zoku)	// 우호적이었는지 적대적이었는지
					{	// 우호적이었으면
						if (team.hito_[ia].CHN == team.CHN_SKALHEISI)
						{	// 해골병
							magic_claschg_hito(ia, team.CHN_LANCE);
							nyu = true;
						}
						else if (team.hito_[ia].CHN == team.CHN_SKELFIGHTER)
						{	// 해골병사
							magic_claschg_hito(ia, team.CHN_MAKENSI);
							nyu = true;
						}
						else if (team.hito_[ia].CHN == team.CHN_ZOMBI)
						{	// 좀비
							magic_claschg_hito(ia, team.CHN_TEKISOLDER);
							nyu = true;
						}
					}
					else
					{	// 적대적이었으면
						if (team.hito_[ia].CHN == team.CHN_SKALHEISI)
						{	// 해골병
							magic_claschg_hito(ia, team.CHN_MYSOLDER);
							nyu = true;
						}
						else if (team.hito_[ia].CHN == team.CHN_ZOMBI)
						{	// 좀비
							magic_claschg_hito(ia, team.CHN_OTOKO);
							nyu = true;
						}
						else if (team.hito_[ia].CHN == team.CHN_SKELTON)
						{	// 스켈톤
							magic_claschg_hito(ia, team.CHN_OTOKO);
							nyu = true;
						}
					}
				}
			}
		}
		
		return nyu;
	}
	
	
	/// <summary>
	/// Process Magic changing class of hito
	/// </summary>
	private void magic_claschg_hito(int m_num, int newchn)
	{
		// CHN must be set before hito_tokusei and CharaLoadone, since both run after the change
		// and work from the unit's new class.
		team.hito_[m_num].CHN = newchn;
		team.hito_[m_num].hito_tokusei();
		team.hito_[m_num].CharaLoadCalled = false;	// 다시 그리도록 강제.
		team.hito_[m_num].CharaLoadone();			// 指定したキャラのロードを行わせる。
		// After reloading, RTYP bit 0x80 is set and FLG2 bits 0x80 and 0x20 are cleared, in that
		// order, on the converted unit.
		team.hito_[m_num].RTYP |= 0x80;
		team.hito_[m_num].FLG2 &= ~(0x80 | 0x20);
	}
	
	
	/// <summary>
	/// 퀸의 召喚術 처리
	/// </summary>
	public bool QueenMagic_syoukan(int hito_toosinum)
	{	//	召喚数の設定。

		int num = team.CHN_SKELFIGHTER;	//	召喚される種類はスケルファイター
		int jumyou = 20;
		int yuusen = 3000;
		int kazu_max = 16;						//	召喚できるMAXのかず。
		int teki_kankei = 10;

		// Summons up to 16 CHN_SKELFIGHTER units through TeamManeger with fixed parameters. Any
		// negative result is reported as false, with no warning shown.
		int check_flg = team.Syoukan_TekiTuikaInit(
			kazu_max, num, yuusen, teki_kankei, hito_toosinum, jumyou);
		if (check_flg < 0) {
			return false;
		}
		return true;
	}
	
	
	/// <summary>
	/// 술법의 召喚術 처리
	/// </summary>
	private bool Magic_syoukan(int hito, int kazu, int s_chn, int jyumyou, int level, int len)
	{
		int check = 0;
		if(fqmain.MapNum == 59) {
			check = team.Syoukan_MIkataTuikaInit(kazu, s_chn, jyumyou, level, hito, len);
		} else {
			check = team.Syoukan_MIkataTuikaInit(kazu, s_chn, jyumyou, level, hito, len);
		}
		
		// Each failure code picks a warning for Main to show: -1 gives message 35, -2 gives 26,
		// and any other negative gives 36. It is shown with count 16 at 32 below the title bar.
		if (check < 0)
		{	//	召喚できなかった
			if (check == -1)
			{
				fqmain.MT_KeikokuNum = 35;		//	警告メッセージ
			}
			else if (check == -2)
			{
				fqmain.MT_KeikokuNum = 26;		//	警告メッセージ
			}
			else
			{
				fqmain.MT_KeikokuNum = 36;		//	警告メッセージ
			}
			fqmain.MT_KeikokuCont = 16;
			fqmain.MT_KeikokuY = fqmain.TITLE_BAR_YL + 32;
			return false;
		}
		return true;
	}
	
	
	/// <summary>
	/// Process キャメロット 友军追加確認
	/// </summary>
	public bool CamerotYuugekitai(int hito_toosinum)
	{
		bool success = false;
		// Runs only when iJoinCamerott reports a positive value. It adds 10 CHN_KNIGHT units at
		// level 0 without a warning, so a refusal just returns false.
		if (fqmain.iJoinCamerott() > 0)
		{	// キャメロットが存在し
			int level = 0;
			int num = 10;
			success = Engun_Tuika(hito_toosinum, num, team.CHN_KNIGHT, level, false);
		}
		return success;
	}
	/// <summary>
	/// Process 友军追加
	/// </summary>
	private bool Engun_Tuika(int hito_toosinum, int kazu, int s_chn, int level, bool keikoku)
	{
		// Because && binds tighter than ||, this reads as (MapNum != 54 and MapNum >= 48) or
		// i_ShoukanCout != 0. For example, map 50 is refused, map 54 passes the first part, and
		// any map is refused once a recruitment has run.
		if (fqmain.MapNum != 54 && fqmain.MapNum >= 48
		    || fqmain.i_ShoukanCout != 0)
		{
			if (keikoku)
			{
				fqmain.MT_KeikokuNum = 19;	//	警告メッセージ
				fqmain.MT_KeikokuCont = 16;
				fqmain.MT_KeikokuY = fqmain.TITLE_BAR_YL + 32;
			}
			return false;
		}
		
		int check = team.MikataTuikaButai(kazu, s_chn, level, hito_toosinum);
		if (check < 0)
		{
			if (keikoku)
			{
				if (check == -1)
				{
					fqmain.MT_KeikokuNum = 35;	//	警告メッセージ
				}
				else if (check == -2)
				{
					fqmain.MT_KeikokuNum = 26;			//	警告メッセージ
				}
				else
				{
					fqmain.MT_KeikokuNum = 36;				//	警告メッセージ
				}
				fqmain.MT_KeikokuCont = 16;
				fqmain.MT_KeikokuY = fqmain.TITLE_BAR_YL + 32;
			}
			return false;
		}
		// Setting this to 1 makes every later call fail at the guard above until something else
		// resets it.
		fqmain.i_ShoukanCout = 1;	//	募集は一回のみ
		return true;
	}
	
	
	/// <summary>
	/// 번개 처리
	/// 가장 가까운 적에게 투사체 배치.
	/// </summary>
	private bool set_thunder(int hito, float x, float y, int zokuj, int pow)
	{
		// Uses Unity's object-to-bool conversion, which is false both for null and for a destroyed
		// component.
		if (! team)
		{
			return false;	// team이 없으면 실패.
		}
		// teki_search_thunder is given radius 38 around (x, y) and returns a unit index, or a
		// negative value when none is found.
		int teki = team.teki_search_thunder(hito, x, y, 38f);	//	38以上だと引きすぎて使い物にならない。
		if (teki < 0)
		{
			return false;
		}

		// The bolt is placed directly at the target's position as a chn 0 shot with fc 8, with
		// aite set to that unit.
		return Ya_SetOne(8, 0, hito, teki, team.hito_[teki].f_X, team.hito_[teki].f_Y, 0, 0, zokuj, 0);
	}
	
	
	/// <summary>
	/// Process NOVA effect
	/// </summary>
	public bool set_NOVA_effect()
	{	// 보는 장소 도트 수(x, y), 현재 화면 중에서 유지되는 도트 수로부터
		// Converts the screen size into map dots by dividing by the zoom factor. For example,
		// DRAW_SCR_X 640 at zoom 2 gives 320 visible dots.
		float fscrW = fqmain.DRAW_SCR_X / Fqweb.g_fKakudai;
		float fscrH = fqmain.DRAW_SCR_Y / Fqweb.g_fKakudai;

		float posX = fqmain.DispMapX +	fscrW/2 - 16f;
		float posY = fqmain.DispMapY +	fscrH/2 - 16f;
		// The centre point, minus 16 dots, is turned into map units by dividing by 16. For
		// example, DispMapX 0 with 320 visible dots gives (0 + 160 - 16) / 16 = 9.
		return set_NOVA_effect(posX / 16f,
		                       posY / 16f);
	}
	private bool set_NOVA_effect(float x, float y)
	{
		// Places a chn 7 shot with fc 100 that has no owner or target. A rejection is only logged
		// and returned as false.
		bool success = Ya_SetOne(100, 7, -1, -1, x, y, 0, 0, 0, 0);
		if (success == false) {
			Debug.LogError("---set_NOVA_effect 失敗  --- x: " + x + ", y:" + y);
		}
		return success;
	}
	
	
	/// <summary>
	/// 투사체·술법 발동. chn 종류에 따라 처리한다.
	/// </summary>
	public bool Ya_Init(int chn, int hito, int aite, float x, float y, int dir,
	                    int zokuj, int pow, int item, int FL, bool isItem)
	{
		// fc 20 is replaced only in case 1. Every other branch passes its own literal fc.
		int fc = 20;
		bool success = false;
		switch (chn)
		{
		case 0:
			success = set_thunder(hito, x, y, zokuj, pow);
			break;
		case 1:
			// Case 1 uses fc 40 and adds 10 to pow. It then nudges the start point by facing (dir
			// & 3): 0 gives (+1, -1), 1 gives (-1, +1), 2 gives (0, +2) and 3 gives (+2, +1).
			fc = 40;
			pow += 10;
			switch (dir & 3)
			{
			case 0:
				success = Ya_SetOne(fc, chn, hito, aite, x + 1f, y - 1f, dir, pow, zokuj, item);
				break;
			case 1:
				success = Ya_SetOne(fc, chn, hito, aite, x - 1f, y + 1f, dir, pow, zokuj, item);
				break;
			case 2:
				success = Ya_SetOne(fc, chn, hito, aite, x, y + 2f, dir, pow, zokuj, item);
				break;
			case 3:
				success = Ya_SetOne(fc, chn, hito, aite, x + 2f, y + 1f, dir, pow, zokuj, item);
				break;
			}
			// The sound plays only when the shot was actually placed and the caller set FL bit
			// 0x80.
			if (success && (FL & 0x80) != 0)
			{
				Fqweb.SET_SE9();
			}
			break;
		case 2:
			success = Ya_SetOne(100, chn, hito, aite, x, y, 0, 0, zokuj, item);
			break;
		case 3:
		case 17:
			// Cases 3 and 17 share one placement with fc 30 and pow + 10. Ya_SetCross applies
			// offsets that differ from case 1's.
			success = Ya_SetCross(30, chn, hito, aite, x, y, dir, pow + 10, zokuj, item);
			if (success && (FL & 0x80) != 0)
			{
				Fqweb.SET_SE9();
			}
			break;
		case 4:
			success = Ya_SetCross(50, chn, hito, aite, x, y, dir, pow, zokuj, item);
			if (success && (FL & 0x80) != 0)
			{
				Fqweb.SET_SE9();
			}
			break;
		case 5:
			success = Ya_SetOne(100, chn, hito, aite, x, y, 0, 100, zokuj, item);
			break;
		case 6:
			fqmain.Effect_Fadein_count = 255;
			fqmain.Effect_Fadeout_count = 0;
			fqmain.Effect_Fadein_count_dec = 8;
			fqmain.Effect_Fadeout_count_dec = 8;
			fqmain.Effect_Fade_color = 0xFFFF00;
			success = Magic_attack(hito, x, y, 30f, 2, 500, 50, -1, zokuj, 1, 100);
			break;
		case 7:
			success = Ya_SetOne(100, chn, hito, -1, x, y, 0, 200, zokuj, item);
			break;
		case 8:
			// Fires one chn 3 shot in each of the eight directions. success is true even if some
			// or all placements fail for lack of slots or range.
			for (int ia = 0; ia < 8; ia++)
			{	// 8방향으로 발사
				Ya_SetOne(24, 3, hito, -1, x, y, ia, 20, zokuj, item);
			}
			success = true;
			if ((FL & 0x80) != 0)
			{
				Fqweb.SET_SE9();
			}
			break;
		case 9:
			// Sets up the screen shake values on Main, then applies a kind 1 panic within radius
			// 40 to units whose ZOKUA equals zokuj.
			fqmain.jisin_DYMAX = 7;
			fqmain.jisin_CountLimmit = 63;
			fqmain.jisin_Count = fqmain.jisin_CountLimmit;
			// The map 46 event needs the caster inside the box 4 < x < 62 and 43 < y < 82, and
			// item 1812 must not be found by ItemBuffa_Check.
			success = Magic_attack(hito, x, y, 40f, 1, 200, 0, -1, zokuj, 1, 100);
			Fqweb.SET_SE6();
			// イベント発生
			if (fqmain.MapNum == 46
			    && !fqmain.ItemBuffa_Check(1812)
			    && team.hito_[hito].f_X < 62f && team.hito_[hito].f_X > 4f
			    && team.hito_[hito].f_Y < 82f && team.hito_[hito].f_Y > 43f)
			{
				fqmain.Map_EventSet_46();
			}
			break;
		case 10:
			fqmain.Effect_Fadein_count = 255;
			fqmain.Effect_Fadeout_count = 0;
			fqmain.Effect_Fadein_count_dec = 8;
			fqmain.Effect_Fadeout_count_dec = 8;
			fqmain.Effect_Fade_color = 0x00FFFF;
			// On map 47 while ItemBuffa_Check(1925) is false, this branch returns early. If the
			// caster is outside the box, nothing is converted and false is returned.
			if (fqmain.MapNum == 47 && !fqmain.ItemBuffa_Check(1925))
			{
				if (team.hito_[hito].f_X < 83f && team.hito_[hito].f_X > 39f &&
				    team.hito_[hito].f_Y < 33f && team.hito_[hito].f_Y > 5f)
				{	//	イベント発生
					success = Fukkatunoishi(hito, zokuj, true);
					fqmain.Map_EventSet_47();
				}
				return success;
			}
			success = Fukkatunoishi(hito, zokuj, false);
			break;
		case 11:
		{	// 召喚（アンデッド）
			// A kind of 0 gives zombie wolves with range 30 and lifespan 2000. A kind of 1 gives
			// CHN_SKALHEISI and any other value gives CHN_ZOMBI, each with range 20 and lifespan
			// 3000; in every case a separate roll can raise the count to 16.
			int kind = fqmain.random(3);
			int s_chn, kazu, len, jyumyou;
			if (kind == 0)
			{
				s_chn = team.CHN_ZOMBIWOLF;
				len = 30;
				jyumyou = 2000;
				if (fqmain.random(10) < 3)
					kazu = 16;
				else
					kazu = 8 + fqmain.random(5);
			}
			else
			{
				if (kind == 1)
					s_chn = team.CHN_SKALHEISI;
				else
					s_chn = team.CHN_ZOMBI;
				len = 20;
				jyumyou = 3000;
				if (fqmain.random(10) < 1)
					kazu = 16;
				else
					kazu = 5 + fqmain.random(5);
			}
			success = Magic_syoukan(hito, kazu, s_chn, jyumyou, 0, len);
			break;
		}
		case 12:
			// Recruiting bard reinforcements requires iJoinElf to be positive. When it succeeds,
			// message 47 is shown for count 8.
			if (fqmain.iJoinElf() <= 0)
			{
				fqmain.MT_KeikokuNum = 19;	//	警告メッセージ
				fqmain.MT_KeikokuCont = 16;
				fqmain.MT_KeikokuY = fqmain.TITLE_BAR_YL + 32;
				success = false;
			}
			else
			{
				success = Engun_Tuika(hito, 10, team.CHN_BARDMAN, 0, true);
				if (success)
				{
					fqmain.MT_KeikokuNum = 47;
					fqmain.MT_KeikokuCont = 8;
					fqmain.MT_KeikokuY = fqmain.TITLE_BAR_YL + 32;
				}
			}
			break;
		case 13:
		{	// 召喚（天使）
			int kazu = 10 + fqmain.random(5);
			success = Magic_syoukan(hito, kazu, team.CHN_ANGEL, 3000, 0, 30);
			break;
		}
		case 14:
			fqmain.Effect_Fadein_count = 255;
			fqmain.Effect_Fadeout_count = 0;
			fqmain.Effect_Fadein_count_dec = 8;
			fqmain.Effect_Fadeout_count_dec = 8;
			fqmain.Effect_Fade_color = 0xFF8800;
			if (item == 61)
			{
				success = Magic_attack(hito, x, y, 20f, 3, 600, 500, -1, zokuj, 1, 50);
			}
			else if (item == 62)
			{
				success = Magic_attack(hito, x, y, 25f, 4, 500, 1000, -1, zokuj, 3, 70);
			}
			else
			{
				success = Magic_attack(hito, x, y, 30f, 5, 600, 1000, -1, zokuj, 1, 60);
			}
			break;
		case 15:
			// 아군 대상 능력 저하
			if (item >= 64 && item <= 67)
			{
				// Each range of four items maps onto kinds 4 to 7. For example, 64 to 67 minus 60,
				// 81 to 84 minus 77 and 89 to 92 minus 85 all give 4 to 7, and these are applied
				// to units whose ZOKUA matches zokuj.
				success = Magic_poweup(hito, x, y, 50f, item - 60, 1000, 500, -1, zokuj, 1, -10, 10, 70);
			}
			else if (item >= 81 && item <= 84)
			{
				success = Magic_poweup(hito, x, y, 50f, item - 77, 1000, 500, -1, zokuj, 1, -5, 10, 70);
			}
			else if (item >= 89 && item <= 92)
			{
				success = Magic_poweup(hito, x, y, 50f, item - 85, 1000, 500, -1, zokuj, 1, -15, 10, 70);
			}
			break;
		case 16:
			// 적 대상 능력 변화
			if (item == 68)
			{
				success = Magic_poweup(hito, x, y, 30f, 2, 1500, 300, -1, zokuj, 2, 10, 10, 100);
			}
			else if (item == 69)
			{
				success = Magic_poweup(hito, x, y, 30f, 3, 3000, 500, -1, zokuj, 2, 15, 10, 100);
			}
			else if (item >= 70 && item <= 73)
			{
				// Items 70 to 73, 85 to 88 and 93 to 96 also map onto kinds 4 to 7. An even kind
				// gets a random extra of 300 and an odd kind 500; for example, item 71 gives kind
				// 5 and 500.
				int kind = item - 66;
				success = Magic_poweup(hito, x, y, 30f, kind, 1500, (kind & 1) == 0 ? 300 : 500, -1, zokuj, 2, 10, 10, 80);
			}
			else if (item >= 85 && item <= 88)
			{
				int kind = item - 81;
				success = Magic_poweup(hito, x, y, 30f, kind, 1500, (kind & 1) == 0 ? 300 : 500, -1, zokuj, 2, 5, 10, 80);
			}
			else if (item >= 93 && item <= 96)
			{
				int kind = item - 89;
				success = Magic_poweup(hito, x, y, 30f, kind, 1500, (kind & 1) == 0 ? 300 : 500, -1, zokuj, 2, 15, 10, 80);
			}
			break;
		case 18:
			// 변신
			if (team.hito_[hito].CHN == team.CHN_MAGIC_BAT)
			{
				// Turning the bat back requires map_hani_atari to report no hit at (x, y + 1) with
				// arguments 2 and 1. Otherwise warning 51 is set and nothing changes.
				if (fqmain.map_hani_atari(x, y + 1f, 2, 1))
				{	// 원래 모습으로 돌아갈 자리가 없음
					fqmain.MT_KeikokuCont = 8;
					fqmain.MT_KeikokuNum = 51;
					success = false;
				}
				else
				{
					// Any non-bat caster becomes CHN_MAGIC_BAT and the bat becomes CHN_MAGICCHAN,
					// so repeated casts toggle between the two.
					magic_claschg_hito(hito, team.CHN_MAGICCHAN);
					success = true;
				}
			}
			else
			{
				magic_claschg_hito(hito, team.CHN_MAGIC_BAT);
				success = true;
			}
			break;
		case 19:
		{	// 분신 召喚
			int kazu;
			// Clones copy the caster's own CHN and LV. Item use gives a count starting at 5 and a
			// spell gives one starting at 10.
			if (isItem)
				kazu = 5 + fqmain.random(5);
			else
				kazu = 10 + fqmain.random(5);
			success = Magic_syoukan(hito, kazu, team.hito_[hito].CHN, 3000, team.hito_[hito].LV, 30);
			break;
		}
		case 20:
			fqmain.Effect_Fadein_count = 255;
			fqmain.Effect_Fadeout_count = 0;
			fqmain.Effect_Fadein_count_dec = 8;
			fqmain.Effect_Fadeout_count_dec = 8;
			if (item == 12)
			{
				fqmain.Effect_Fade_color = 0xFFFF88;
				// Each branch picks a fade colour and a heal. Kind 1 writes fatigue targets and
				// kind 0 writes life targets; all four use zokutype 2 at full rate, and success is
				// set to true whatever was hit.
				Magic_kaifuku(hito, x, y, 50f, 1, zokuj, 2, 250, 100);
			}
			else if (item == 74)
			{
				fqmain.Effect_Fade_color = 0x88FFFF;
				Magic_kaifuku(hito, x, y, 40f, 0, zokuj, 2, 50, 100);
			}
			else if (item == 75)
			{
				fqmain.Effect_Fade_color = 0xFFFF88;
				Magic_kaifuku(hito, x, y, 30f, 1, zokuj, 2, 500, 100);
			}
			else
			{
				fqmain.Effect_Fade_color = 0x88FFFF;
				Magic_kaifuku(hito, x, y, 30f, 0, zokuj, 2, 100, 100);
			}
			success = true;
			break;
		case 21:
			// The origin is shifted by (+1.5, +3.5) before the eight chn 21 shots with fc 30 are
			// placed.
			x += 1.5f;
			y += 3.5f;
			for (int ia = 0; ia < 8; ia++)
			{	// 8방향으로 발사
				Ya_SetOne(30, 21, hito, -1, x, y, ia, 50, zokuj, item);
			}
			success = true;
			// This plays clip 5 directly rather than through a SET_SE helper, and only when the
			// volume on Main is above zero.
			if ((FL & 0x80) != 0 && fqmain.SoundVol > 0)
			{
				Fqweb.EffectSound.PlayOneShot(Fqweb.EffectClip[5]);
			}
			break;
		case 22:
			// 포위되었으면 탈출
			if (team.hito_[hito].T_KAKOMARE > 1)
			{
				// Escape runs only when T_KAKOMARE is above 1. Otherwise case 22 reports failure.
				team.Magic_Escape(hito);
				success = true;
			}
			else
			{
				success = false;
			}
			break;
		case 23:
			x += 2f;
			y += 3.5f;
			for (int ia = 0; ia < 8; ia++)
			{	// 방향마다 1/5 확률로 발사
				// Each of the eight directions rolls on its own, so anything from zero to eight
				// shots may be attempted.
				if (fqmain.random(5) == 0)
				{
					Ya_SetOne(24, 23, hito, -1, x, y, ia, 50, zokuj, item);
					// This is set when a placement is attempted, not when Ya_SetOne succeeds.
					success = true;
				}
			}
			if (success && (FL & 0x80) != 0)
			{
				Fqweb.SET_SE9();
			}
			break;
		}
		// Any chn value not listed above falls through the switch and returns false.
		return success;
	}
	
	/// <summary>
	/// 방향에 따라 위치를 어긋나게 하여 배치.
	/// </summary>
	private bool Ya_SetCross(int fc, int chn, int hito, int aite, float x, float y,
	                         int dir, int pow, int zokuj, int item)
	{
		// Shifts the start point by facing: 0 gives (0, -1), 1 gives (-1, 0), 2 gives (0, +2) and
		// 3 gives (+2, 0). Because of dir & 3, default covers only 3.
		switch (dir & 3)
		{
		case 0:
			return Ya_SetOne(fc, chn, hito, aite, x, y - 1f, dir, pow, zokuj, item);
		case 1:
			return Ya_SetOne(fc, chn, hito, aite, x - 1f, y, dir, pow, zokuj, item);
		case 2:
			return Ya_SetOne(fc, chn, hito, aite, x, y + 2f, dir, pow, zokuj, item);
		default:
			return Ya_SetOne(fc, chn, hito, aite, x + 2f, y, dir, pow, zokuj, item);
		}
	}
	
	/// <summary>
	/// 아이템으로 내성 증가시키기
	/// </summary>
	public int yabougyo(int item, int dt, int chn) {
		// Adds the item's bonus from the Status component on this GameObject. For example, dt 20
		// with a bonus of 5 on a CHN_GAME_GURUMI unit gives 35.
		dt += GetComponent<Status>().get_item_YD(item);
		if (chn == team.CHN_GAME_GURUMI) {
			dt += 10;
		}
		// This item replaces whatever total was reached with 99, so the bonus above no longer
		// matters.
		if (item == team.ITEM_JHOHANSHILD) {
			dt = 99;
		}
		return dt;
	}
	
	public int mahoubougyo(int item, int dt, int chn) {
		// Same as yabougyo, but it uses the magic bonus, the +10 goes to CHN_GOJI_GURUMI, and
		// there is no fixed override.
		dt += GetComponent<Status>().get_item_MD(item);
		if (chn == team.CHN_GOJI_GURUMI) {
			dt += 10;
		}
		return dt;
	}
	
	/// <summary>
	/// Calcurate damage of Ya
	/// </summary>
	public int Ya_damege(int x, int y, int size, int zokuj, int PYD,
	                     int PMD, int PYR, int item, int CHN, int FATIG,
	                     int CTOK, int DIR, int TOOSI_NUM,
	                     ref int aite, ref int ya_dir)
	{
		int damege;
		// Ya_damege only checks slots 0-63 and returns the first nonzero damage from a shot of
		// another ZOKUJ, so at most one shot hits per call; only that shot sets aite and ya_dir.
		PYD = yabougyo(item, PYD, CHN);
		// Both defence values are adjusted once, before the scan, and every shot tested in this
		// call uses them.
		PMD = mahoubougyo(item, PMD, CHN);
		for(int ia=0; ia< 64; ia++)
		{
			// Unlike update_tama, this scan does not test 0x8000. A slot qualifies when bit 8 is
			// clear, its Tama exists (Unity bool check) and its FC is nonzero.
			if ((YA_DERU_FLG0[ia] & 8) == 0 &&
			    tama[ia] && tama[ia].FC != 0)
			{	// 소멸하지 않았으며, 유효한 투사체일 때
				if (zokuj != tama[ia].ZOKUJ)
				{	// Not same char type
					// Tama.damege works from the unit's position, size and adjusted defences.
					// Shots whose ZOKUJ equals the unit's own are never asked.
					damege = tama[ia].damege(x, y, size, zokuj, PYD,
					                         PMD, PYR, FATIG);
					// tama의 ID가 1일 때
					if (tama[ia].CHN == 1)
					{
						// Only chn 1 shots can be cancelled here. The ITEM_JHOHANSHILD item always
						// zeroes them, and otherwise the shield check below may block them.
						if (item == team.ITEM_JHOHANSHILD)
						{	//	対呪バリア（仮）だったら
							damege = 0;
						}
						else
						{
							//	 방패에 방어되는 처리.
							//   방패 방어 방향: 화살이 날아온 방향과 유닛이 향한 방향이 반대일 때.
							if ((CTOK & 8) != 0
							    && DIR == ((tama[ia].DIR + 2) & 3)	// 방향이 상하좌우 중 하나
							    && fqmain.random(3) > 0)		// 3회에 2회 방어
                            {
								// Reached when CTOK bit 8 is set and the unit faces the shot's
								// opposite direction, then passes the random(3) roll. For example,
								// shot DIR 1 gives (1 + 2) & 3 = 3.
								damege = 0;
							}
						}
					}
					if (damege != 0)
					{	//	ダメージがあったならここで終了
						aite = tama[ia].HITO;
						ya_dir = tama[ia].DIR;
						return damege;
					}
				}
	        }
		}
		// No qualifying shot dealt damage, and aite and ya_dir keep the values the caller passed
		// in.
		return 0;
	}
}
