using System.IO;
using FQStart;
using PrivifenFQ1Project;
using StoreStandIn;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

[Collection("engine")]
public class CampTests
{
	Main m;
	TeamManeger tm;

	// Scene1 built and awake; teams 0 and 1 on map 3 with persons 10.. and 20.. .
	void Scene1()
	{
		new Runner(new StringWriter());
		Engine.LoadScene("Scene1");
		GameObject mc = GameObject.Find("MainCamera");
		m = mc.GetComponent<Main>();
		tm = mc.GetComponent<TeamManeger>();
		Status st = mc.GetComponent<Status>();
		if (st.ITEMMAX == 0) st.ITEMMAX = 80;
		m.grbufdata = new byte[m.GRADMAX + m.PHITOMAX * 32];
		for (int t = 0; t <= m.KAIKOBUTAI; t++) {
			for (int i = 0; i < m.MEMBERMAX; i++) m.Set_grbuf_mannum(t, i, 0xffff);
		}
		Team(0, 10, 3);
		Team(1, 20, 2);
	}

	void Team(int t, int hito, int n)
	{
		for (int i = 0; i < n; i++) m.Set_grbuf_mannum(t, i, hito + i);
		m.Set_grbuf(t, tm.TM_NINZU, n);
		m.Set_grbuf(t, tm.TM_MAP, 3);
	}

	[Fact]
	public void SwapExchangesTwoSoldiersBetweenSquads()
	{
		Scene1();
		m.member_swap(10, 0, 21, 1, 0);
		Assert.Equal(21, m.Get_grbuf_mannum(0, 0));
		Assert.Equal(10, m.Get_grbuf_mannum(1, 1));
		m.member_swap(11, 0, -1, 1, 0);
		Assert.Equal(2, m.Get_grbuf(0, tm.TM_NINZU));
		Assert.Equal(12, m.Get_grbuf_mannum(0, 1));
		Assert.Equal(11, m.Get_grbuf_mannum(1, 2));
	}

	[Fact]
	public void LastSoldierLeavingAsksFirstThenTheSquadAndItsPackGo()
	{
		Scene1();
		Team(2, 30, 1);
		m.item_set(2, 55, 3, true);
		m.member_swap(30, 2, -1, 0, 0);
		Assert.Equal(22, m.camp_state);
		Assert.Equal(1, m.Get_grbuf(2, tm.TM_NINZU));
		m.member_swap(m.wk_hito1, m.wk_team1, m.wk_hito2, m.wk_team2, 1);
		Assert.Equal(0, m.Get_grbuf(2, tm.TM_NINZU));
		Assert.Equal(30, m.Get_grbuf_mannum(0, 3));
		Assert.Equal(3, m.item_id_check(0, 55));
		Assert.Equal(0, m.item_id_check(2, 55));
	}

	[Fact]
	public void PackStacksCompactsAndRefusesWhenFull()
	{
		Scene1();
		m.item_set(0, 55, 2, true);
		m.item_set(0, 7, 1, true);
		m.item_set(0, 55, 1, true);
		m.item_sort(0);
		Assert.Equal(7, m.item_check(0, 0));
		Assert.Equal(55, m.item_check(0, 1));
		Assert.Equal(3, m.item_suu);
		Assert.Equal(0, m.item_dec(0, 7, 1));
		Assert.Equal(55, m.item_check(0, 0));
		Assert.Equal(-1, m.item_dec(0, 7, 1));
		m.itempack_koukan(0, 55, 1, 0);
		Assert.Equal(3, m.item_id_check(0, 55));
		for (int i = 0; i < 80; i++) m.item_set(1, 100 + i, 1, false);
		Assert.Equal(-1, m.item_set_sim(1, 55));
		m.itempack_tuika(0, 55, 1);
		Assert.Equal(3, m.item_id_check(0, 55));
	}

	[Fact]
	public void PurchaseIsRefusedUnpaidAndOnlyAPaidAnswerGivesPoints()
	{
		Scene1();
		Purchaser p = GameObject.Find("MainCamera").GetComponent<Purchaser>();
		p.InitializePurchasing();
		Assert.Equal(1, m.MT_PurchasInit);
		m.g_iAdsPoint = 5;
		m.MT_PurchasNum = 1;
		p.BuyConsumable();
		Assert.Equal(5, m.g_iAdsPoint);
		Assert.False(m.isPurchasDone);
		Assert.Equal(-1, m.MT_PurchasNum);
		Assert.Equal(55, m.MT_KeikokuNum);
		Store.PayNext();
		m.MT_PurchasNum = 1;
		p.BuyConsumable();
		Assert.Equal(505, m.g_iAdsPoint);
		Assert.True(m.isPurchasDone);
	}
}
