using UnityEngine;

// Class tables, by class number 0..99 (the Cnn.png sprites). Each class has a kind; the kind's row
// gives the trait words and the default battle values of generic units (person number 1000 and up).
public class CharaData : MonoBehaviour
{
	// 0 soldier, 1 bow, 2 magic, 3 armoured, 4 townsfolk, 5 beast, 6 flying, 7 big, 8 undead, 9 big (golem)
	public string CLASS_KIND = "2332311100233031013188444422686656655556515103530106525229833000415563162232322220000068585877755000";
	// per kind: 0, size code (121/102 big), CTOK, MTOK, ATYP, STYP, RTYP (128: own sheet, as big units are drawn), RRAT
	public int[] HMBUF = {
		0, 0, 0, 0, 0, 3, 0, 0,
		0, 0, 64, 0, 0, 3, 0, 0,
		0, 0, 0x80, 0, 0, 3, 0, 0,
		0, 0, 8, 0, 0, 3, 0, 0,
		0, 0, 0, 0, 0, 0, 0, 5,
		0, 0, 0, 0, 0, 3, 0, 0,
		0, 0, 16, 0, 0, 3, 0, 0,
		0, 121, 0, 0, 0, 3, 128, 0,
		0, 0, 0, 0, 0, 3, 4, 0,
		0, 102, 0, 0, 0, 3, 128, 0 };
	// per kind: AT, DF, AR, DR, YD, MD, HGUR, HEAL, LIFE, MOLA, SPED, LV
	public int[] HITO_PARA = {
		20, 10, 20, 10, 5, 5, 5, 16, 40, 8, 0, 1,
		16, 6, 25, 8, 8, 5, 10, 16, 32, 8, 0, 1,
		14, 4, 20, 6, 3, 12, 10, 24, 28, 8, 0, 1,
		24, 16, 18, 12, 10, 4, 3, 12, 50, 10, 0, 2,
		6, 2, 8, 4, 0, 0, 10, 16, 20, 2, 0, 1,
		18, 8, 18, 8, 4, 4, 8, 16, 36, 8, 0, 1,
		12, 4, 20, 14, 2, 4, 25, 16, 24, 8, 0, 1,
		30, 20, 20, 10, 20, 10, 0, 8, 50, 15, 0, 5,
		18, 10, 14, 6, 12, 0, 0, 0, 36, 15, 0, 1,
		26, 24, 14, 6, 30, 10, 0, 0, 50, 15, 0, 3 };
	static TeamManeger team;

	int kind(int chn)
	{
		return chn < 0 || chn >= CLASS_KIND.Length ? 0 : CLASS_KIND[chn] - '0';
	}

	// Default value of field hparaIdx (a team.Hp_* index) for class chn; 0 for other fields.
	public int HITO_PARA_GET(int chn, int hparaIdx)
	{
		if (team == null) team = GameObject.Find("MainCamera").GetComponent<TeamManeger>();
		int[] hp = { team.Hp_AT, team.Hp_DF, team.Hp_AR, team.Hp_DR, team.Hp_YD, team.Hp_MD, team.Hp_HGUR,
			team.Hp_HEAL, team.Hp_LIFE, team.Hp_MOLA, team.Hp_SPED, team.Hp_LV };
		int i = System.Array.IndexOf(hp, hparaIdx);
		return i < 0 ? 0 : HITO_PARA[kind(chn) * 12 + i];
	}

	// Word idx (1..7) of class chn's traits.
	public int HMBUF_GET(int chn, int idx)
	{
		if (idx < 0 || idx > 7) return 0;
		return HMBUF[kind(chn) * 8 + idx];
	}

}
