/*
 * Draws digits, hex values, short strings, member and class names, marks and team numbers by
 * cutting cells from FQWEB's atlas textures (EiSuuji, FQ_Icon2) or by drawing GUI labels.
 * Coordinates go through one of two helper paths: the plain helpers multiply by Main.fScale only,
 * while the _arg and _xlyl helpers first apply g_fKakudai, Draw_Offset and GameS, placing glyphs
 * in game space. Strings are folded char by char to 8-bit codes, mapped by Excang_code to glyph
 * indices, and turned into source rectangles by paint_suuji_one. Awake caches components in static
 * fields and Start builds the shared GUIStyle, so both must run before drawing. Colour and font
 * style are set before each draw and put back to white or Normal afterwards.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class Suuji : MonoBehaviour
{

	private const int FONTSIZE_4L = 32;
	private const int FONTSIZE_2L = 24;
	private const int FONTSIZE_L = 16;
	private const int FONTSIZE_M = 14;
	/// <summary>
	/// Of these sizes, FONTSIZE_M is the default for Name_draw and Class_draw and FONTSIZE_L the
	/// default for Name_draw_c and Class_draw_c; a caller's size argument replaces them.
	/// </summary>
	private const int FONTSIZE_S = 12;
	/// <summary>
	/// These references are static, so every Suuji instance shares them and each Awake overwrites
	/// them with the same lookup results.
	/// </summary>
	static GameObject MainCamera;
	static FQWEB Fqweb;
	static Main fqmain;
	/// <summary>
	/// Shared by all label drawing; Name_draw and the _c variants change fontStyle and fontSize on
	/// it per call, so later draws inherit whatever size was last set.
	/// </summary>
	GUIStyle font_style;        // 追加　フォントスタイル

	/// <summary>
	/// Indexed by Class_draw and Class_draw_c, which accept 0..99, matching the 100 entries here;
	/// most entries are padded with trailing spaces to eight characters.
	/// </summary>
	string[] ClassName = { "ﾏｼﾞｼｬﾝ  ",		//0
		"ﾌﾟﾘﾝｽ   ",		//1
		"ﾕｳｼｬ    ",		//2
		"ｼｭｳﾄﾞｳｼ ",		//3
		"ﾅｲﾄ     ",		//4
		"ｱﾏｿﾞﾈｽ  ",		//5
		"ﾎﾞｳﾌｧｲﾀｰ",		//6
		"ｱｰﾏｰｼｭｰﾀ",		//7
		"ﾌｧｲﾀｰ   ",		//8
		"ｿﾙｼﾞｬｰ  ",		//9
		"ｹﾞﾝｼﾞｭﾂｼ",		//10
		"ｸﾛｷｼ    ",		//11
		"ﾗﾝｽ     ",		//12
		"ﾏｹﾝｼ    ",		//13
		"ﾚｯﾄﾞｱｰﾏｰ",		//14
		"ｸﾞﾚﾑｼｭｰﾀ",		//15
		"ｿﾙｼﾞｬｰ  ",		//16
		"ｼｭｰﾀｰ   ",		//17
		"ｷﾍｲ     ",		//18
		"ｴﾙﾌ ｷﾝｸﾞ",		//19
		"ｽｹﾙﾄﾝ   ",		//20
		"ｿﾞﾝﾋﾞ   ",		//21
		"ｵﾄｺ     ",		//22
		"ｵﾝﾅ     ",		//23
		"ﾌﾟﾘﾝｾｽ  ",		//24
		"ｵﾄｺﾉｺ   ",		//25
		 "ﾄﾞｳｼ    ",		//26
		 "ﾎﾞｸｼ    ",		//27
		 "ﾃﾝｼ     ",		//28
		 "ｸﾞｰﾙ    ",		//29
		 "ｱｸﾏ     ",		//30
		 "ｼﾆｶﾞﾐ   ",		//31
		 "ｱﾙﾏｼﾞﾛ  ",		//32
		 "ｵｵﾒﾀﾞﾏ  ",		//33
		 "ｺﾞｰｽﾄ   ",		//34
		 "ﾜﾆ      ",		//35
		 "ｻﾒ      ",		//36
		 "ﾊﾝｷﾞｮｼﾞﾝ",		//37
		 "ﾔﾏ ｺﾞﾘﾗ ",		//38
		 "ｺｳﾓﾘ    ",		//39
		 "ｳｵｰｸﾌﾗﾜ",		//40
		 "ﾊﾞｰﾄﾞﾏﾝ ",		//41
		 "ﾋﾞｯｸﾞﾏｳｽ",		//42
		 "ｴﾙﾌ ﾕﾐ  ",		//43
		 "ｴﾙﾌ ﾔﾘ  ",		//44
		 "ﾄﾞﾜｰﾌ   ",		//45
		 "ﾉｰﾑ     ",		//46
		 "ﾘｻﾞｰﾄﾞ  ",		//47
		 "ﾘｻﾞｰﾄﾞﾏﾝ",		//48
		 "ｹﾝﾀｳﾛｽ  ",		//49
		 "ｹﾝﾀｳﾛｽ  ",		//50
		 "ﾚｲﾊﾞﾝ   ",		//51
		 "ｳﾙﾌ     ",		//52
		 "ｷﾄｳｼ    ",		//53
		 "ﾄﾞﾗｺﾞﾝ  ",		//54
		 "ｸｲｰﾝ    ",		//55
		 "ｳｲｯﾁ    ",		//56
		 "ｺﾞｰﾚﾑ   ",		//57
		 "ｿﾙｼﾞｬｰ  ",		//58
		 "ｷﾝｸﾞ    ",		//59
		 "ｱｷﾝﾄﾞ   ",		//60
		 "ﾊﾞｰｻｰｶｰ ",		//61
		 "ｾﾝｼ     ",		//62
		 "ｼﾞｲｻﾝ   ",		//63
		 "ｼｭｰﾀｰ   ",		//64
		 "ｷﾝｸﾞ    ",		//65
		 "ﾔﾏﾈｺ    ",		//66
		 "ﾓｸﾞﾗ    ",		//67
		 "ｺｳﾓﾘｵﾄｺ ",		//68
		 "ｼｭｰﾀｰ   ",		//69
		 "ｴﾙﾌｵｳｼﾞ ",		//70
		 "ﾅｰｽ     ",		//71
		 "ｹﾓﾉﾂｶｲ  ",		//72
		 "ﾏｽﾀｰ    ",		//73
		 "ﾊﾞｰﾄﾞ   ",		//74
		 "ﾋﾉｵｳ    ",		//75
		 "ﾐｽﾞﾉｵｳ  ",		//76
		 "ﾂﾁﾉｵｳ   ",		//77
		 "ｶｾﾞﾉｵｳ  ",		//78
		 "ｵｵｶﾐｸﾞﾙﾐ",		//79
		 "ﾄﾗｸﾞﾙﾐ  ",		//80
		 "ﾊﾟﾝｸﾞﾙﾐ ",		//81
		 "ｶﾞﾒｸﾞﾙﾐ ",		//82
		 "ｺﾞｼﾞｸﾞﾙﾐ",		//83
		 "ﾚｲﾊﾞｰﾝ  ",		//84
		 "ｽｶﾙﾌｧｲﾀｰ",		//85
		 "ﾜﾆ      ",		//86
		 "ｽｹﾙﾄﾝ   ",		//87
		 "ｵｵｶﾐ    ",		//88
		 "ﾕｷｵﾄｺ   ",		//89
		 "ｵｵﾀﾞｺ   ",		//90
		 "ﾄﾞﾗｺﾞﾝ  ",		//91
		 "ﾏｵｳ     ",		//92
		 "ﾐﾐｯｸ    ",		//93
		 "ｽﾈｰｸ    ",		//94
		 "ﾖﾋﾞ     ",		//95
		 "ﾖﾋﾞ     ",		//96
		 "ﾖﾋﾞ     ",		//97
		 "ﾖﾋﾞ     ",		//98
		 "ﾖﾋﾞ     "			//99
	};

	/// <summary>
	/// Indexed by Name_draw and Name_draw_c, whose bounds check uses MemberName.Length; the final
	/// all-space entry has no non-space characters, so both methods return without drawing for it.
	/// </summary>
	string[] MemberName = { "ﾘｯﾁﾓﾝﾄﾞ ",	//0
		"ｱﾗﾝ     ",		//1
		"ｼﾞｪｰﾝ   ",		//2
		 "ﾕｰｻｰ    ",		//3
		 "ﾛﾄ      ",		//4
		 "ﾛﾊﾞｰﾄ   ",		//5
		 "ﾛｯﾃﾘｱ   ",		//6
		 "ﾛﾚﾝｽ    ",		//7
		 "ｸﾚｲ     ",		//8
		 "ｺﾞｰｲﾝｷｮ ",		//9
		 "ｽｹｻｰﾝ   ",		//10
		 "ｶｰｸﾉｰｼﾝ ",		//11
		 "ｺﾝｽﾀﾝﾃｨﾝ",		//12
		 "ﾃﾞｲﾅﾀﾞﾝ ",		//13
		 "ﾃｨﾝﾀｼﾞﾙ ",		//14
		 "ﾊﾟｰｼﾊﾞﾙ ",		//15
		 "ﾊﾟﾗﾐﾃﾞｽ ",		//16
		 "ｴｸﾀｰ    ",		//17
		 "ｶﾞｰｳｨﾝ  ",		//18
		 "ｹﾞｲｴﾘｽ  ",		//19
		 "ｸﾞﾘﾌﾚｯﾄ ",		//20
		 "ｹﾞｲﾚｽ   ",		//21
		 "ｹｲ      ",		//22
		 "ｱﾙﾌﾚｯﾄﾞ ",		//23
		 "ｴｸﾞﾊﾞｰﾄ ",		//24
		 "ｳｨﾘｱﾑ   ",		//25
		 "ﾊﾞｰﾅｰﾄﾞ ",		//26
		 "ﾎﾞﾆﾍｽ   ",		//27
		 "ﾋﾞﾙ     ",		//28
		 "ﾄｰﾏｽ    ",		//29
		 "ﾐｶｴﾙ    ",		//30
		 "ｼﾓﾝ     ",		//31
		 "ﾋﾟﾈﾙ    ",		//32
		 "ﾏｰﾘﾝ    ",		//33
		 "ﾏｰｸ     ",		//34
		 "ﾓｰｶﾞﾝ   ",		//35
		 "ﾆｺﾗｽ    ",		//36
		 "ﾖｾﾞﾌ    ",		//37
		 "ﾗﾓﾗｯｸ   ",		//38
		 "ﾍﾟﾃﾞｨﾋﾞｱ",		//39
		 "ｲｿﾞﾙﾄﾞ  ",		//40
		 "ﾒﾘｰ     ",		//41
		 "ｱﾝ      ",		//42
		 "ﾛｻﾞﾘｰ   ",		//43
		 "ｲﾌﾞ     ",		//44
		 "ｱﾝﾅ     ",		//45
		 "ﾏﾘｱ     ",		//46
		 "ﾓﾓｺ     ",		//47
		 "ﾗﾅ      ",		//48
		 "ﾕﾘｱ     ",		//49
		 "ｱｲﾗｽ    ",		//50
		 "ｴﾄﾞﾜｰﾄﾞ ",		//51
		 "ｼﾞｮｾﾞﾌ  ",		//52
		 "ｴﾄﾞﾓﾝﾄ  ",		//53
		 "ｼｰｻﾞｰ   ",		//54
		 "ｸﾚﾒﾝﾄ   ",		//55
		 "ﾄﾞﾐﾆｸ   ",		//56
		 "ｱｰﾈｽﾄ   ",		//57
		 "ﾌｪﾙﾅﾝﾄﾞ ",		//58
		 "ﾚﾅｰﾄﾞ   ",		//59
		 "ｸﾞﾚｺﾞﾘｰ ",		//60
		 "ｲﾉｾﾝﾄ   ",		//61
		 "ｴﾄﾞｶﾞﾙ  ",		//62
		 "ｼﾞｬｯｸ   ",		//63
		 "ﾚｵ      ",		//64
		 "ﾌﾗﾝｼｽ   ",		//65
		 "ﾚｵﾊﾟﾙﾄﾞ ",		//66
		 "ﾓｰｸｽ    ", 		//67
		 "ﾏｲｹﾙ    ",		//68
		 "ﾓﾙﾄﾞﾚｯﾄ ",		//69
		 "ﾎﾟｰﾙ    ",		//70
		 "ﾋﾟｰﾀｰ   ",		//71
		 "ﾊﾟｲｱｽ   ",		//72
		 "ﾀﾞﾘｵｽ   ",		//73
		 "ｱｸﾊﾞﾙ   ",		//74
		 "ﾘﾊﾞｰ    ",		//75
		 "ｽﾄｰﾝ    ",		//76
		 "ﾛﾍﾞﾙﾄ   ",		//77
		 "ｱﾙｾｽ    ",		//78
		 "ｶｰﾋﾞﾝ   ",		//79
		 "ﾘﾄﾙｼﾞｮﾝ ",		//80
		 "ﾏﾁｱｽ    ",		//81
		 "ﾗｲｵﾈﾙ   ",		//82
		 "ﾏｰﾄ     ",		//83
		 "ｷﾞﾙﾄ    ",		//84
		 "ｼﾞｮｰｼﾞ  ",		//85
		 "ﾛﾋﾞﾝｿﾝ  ",		//86
		 "ﾊﾛﾙﾄﾞ   ",		//87
		 "ｼﾞｬｸｿﾝ  ",		//88
		 "ﾘﾁｬｰﾄﾞ  ",		//89
		 "ｼﾞｪｰｽﾑ  ",		//90
		 "ｱﾝﾘ     ",		//91
		 "ｼﾞｪﾌﾘ   ",		//92
		 "ﾌﾚﾄﾞﾘｯｸ ",		//93
		 "ｽﾁｭｱｰﾄ  ",		//94
		 "ﾍﾝﾘｰ    ",		//95
		 "ｺﾝﾗｯﾄﾞ  ",		//96
		 "ｼﾞｮﾝ    ",		//97
		 "ｶﾙﾛ     ",		//98
		 "ﾌｨﾘｯﾌﾟ  ",		//99
		 "ﾊﾉｰﾊﾞｰ  ",		//100
		 "ﾙﾄﾞﾙｽ   ",		//101
		 "ﾈﾛ      ",		//102
		 "ｱｽﾄﾗｯﾄ  ",		//103
		 "ｺﾅﾝ     ",		//104
		 "ｻﾌｫｰｸ   ",		//105
		 "ｹﾝ      ",		//106
		 "ｶｲ      ",		//107
		 "ｳｪﾙｽﾞ   ",		//108
		 "ﾁｬｰﾙｽ   ",		//109
		 "ﾌﾞﾗｳﾝ   ",		//110
		 "ﾚｯﾄﾞ    ",		//111
		 "ﾎﾜｲﾄ    ",		//112
		 "ｱﾙﾄﾞｰﾄ  ",		//113
		 "ﾙｲｽ     ",		//114
		 "ﾌｧﾙｺﾝ   ",		//115
		 "ｱﾚｷｻﾝﾀﾞｰ",		//116
		 "ｱﾝﾄﾆｰ   ",		//117
		 "ｵｳｶﾞｽﾁﾝ ",		//118
		 "ｶﾞﾘﾊﾞｰ  ",		//119
		 "ｱﾄﾝﾆｳｽ  ",		//120
		 "ｼﾞｪﾌｧｰｿﾝ",		//121
		 "ｼﾞｪｲﾑｽ  ",		//122
		 "ﾀﾛｳ     ",		//123
		 "ﾛｼﾞｬｰ   ",		//124
		 "ﾛｰﾗﾝﾄﾞ  ",		//125
		 "ｸﾞﾚｯｸｽ  ",		//126
		 "ｳｨｸﾘﾙ   ",		//127
		 "ｸﾘｽﾄﾌｧ  ",		//128
		 "ﾍﾞﾝ     ",		//129
		 "ﾄｰﾅｽ    ",		//130
		 "ｻﾏｾｯﾄ   ",		//131
		 "ﾄﾞﾚｯｸﾞ  ",		//132
		 "ﾛｰﾘｰ    ",		//133
		 "ﾌｫｯｸｽ   ",		//134
		 "ﾍﾞｰｺﾝ   ",		//135
		 "ﾊｰﾍﾞｰ   ",		//136
		 "ｸﾛﾝｳｪﾙ  ",		//137
		 "ﾎｯﾌﾟｽ   ",		//138
		 "ﾍﾞﾝｼﾞｬﾐﾝ",		//139
		 "ﾐﾙﾄﾝ    ",		//140
		 "ﾊﾐﾙﾄﾝ   ",		//141
		 "ﾛｯｸ     ",		//142
		 "ﾆｭｰﾄﾝ   ",		//143
		 "ｵｰｸﾞ    ",		//144
		 "ﾏｯｸ     ",		//145
		 "ｽﾘﾌﾄ    ",		//146
		 "ﾋｭｰﾑ    ",		//147
		 "ﾋﾟｯﾄ    ",		//148
		 "ﾜｯﾄ     ",		//149
		 "ｱｰｸﾗｲﾄ  ",		//150
		 "ﾀﾞﾏｼ    ",		//151
		 "ｶｰﾄﾗｲﾄ  ",		//152
		 "ｱﾀﾞﾑ    ",		//153
		 "ｼﾞｪﾝﾅｰ  ",		//154
		 "ﾏﾙｻｽ    ",		//155
		 "ﾌｧﾗｯﾄﾞ  ",		//156
		 "ﾋﾟｰﾙ    ",		//157
		 "ﾀﾞｰｳｨﾝ  ",		//158
		 "ﾚｰｶﾞﾝ   ",		//159
		 "ﾘｽﾚｰ    ",		//160
		 "ﾗｻﾞﾌｫｰﾄﾞ",		//161
		 "ﾏｸﾄﾞﾅﾙﾄﾞ",		//162
		 "ｸﾛﾝﾌﾞﾄﾝ ",		//163
		 "ﾌﾚﾐﾝｸﾞ  ",		//164
		 "ｼﾝﾌﾟｿﾝ  ",		//165
		 "ｹﾍﾞｯｶ   ",		//166
		 "ｶｰﾀｰ    ",		//167
		 "ﾏｸｶﾞｲｱ  ",		//168
		 "ﾏｸﾐﾗﾝ   ",		//169
		 "ｳｨﾙｿﾝ   ",		//170
		 "ﾗｯｾﾙ    ",		//171
		 "ﾑｰｱ     ",		//172
		 "ｸﾘｽ     ",		//173
		 "ｻﾑ      ",		//174
		 "ﾜｼﾝﾄﾝ   ",		//175
		 "ﾏｼﾞｿﾝ   ",		//176
		 "ｳｪﾌﾞｽﾀｰ ",		//177
		 "ﾋﾞｪｲｯｸ  ",		//178
		 "ﾃｲﾗｰ    ",		//179
		 "ﾏｰﾄﾞｯｸ  ",		//180
		 "ｽﾃｰﾌﾞﾝｿﾝ",		//181
		 "ｱﾚﾌ     ",		//182
		 "ﾎｲｯﾄﾏﾝ  ",		//183
		 "ﾙｰｽﾞﾍﾞﾙﾄ",		//184
		 "ｸｰﾙ     ",		//185
		 "ﾘﾝﾄﾞﾊﾞｰｸ",		//186
		 "ﾌｰﾊﾟｰ   ",		//187
		 "ｱﾝﾀﾞｰｿﾝ ",		//188
		 "ﾄﾙｰﾏﾝ   ",		//189
		 "ｱﾄﾗｽ    ",		//190
		 "ﾆｸｿﾝ    ",		//191
		 "ﾘﾊﾞｰｽ   ",		//192
		 "ﾐｯｸ     ",		//193
		 "ﾊﾟｲｿﾝ   ",		//194
		 "ﾃﾞｲﾌﾞ   ",		//195
		 "ｴﾙﾋﾞｽ   ",		//196
		 "ﾏｯｶｰﾄﾆｰ ",		//197
		 "ｷｰｽ     ",		//198
		 "ﾊﾘｿﾝ    ",		//199
		 "ｼﾞｪｯﾄ   ",		//200
		 "ﾚﾝｼﾞｬｰ  ",		//201
		 "ﾌｭｰﾁｬｰ  ",		//202
		 "ｱｯｼｭ    ",		//203
		 "ﾉｲﾏﾝ    ",		//204
		 "ﾎﾞﾝﾄﾞ   ",		//205
		 "ｵﾆｰﾙ    ",		//206
		 "ﾋﾞｯｸﾞ   ",		//207
		 "ﾓｰﾘｽ    ",		//208
		 "ｸﾞﾚｺ    ",		//209
		 "ﾊﾉｰﾊﾞ   ",		//210
		 "ﾖｰｸ     ",		//211
		 "ﾗﾝｶｽﾀｰ  ",		//212
		 "ﾄﾚﾉ     ",		//213
		 "ﾚﾋﾞﾝ    ",		//214
		 "ﾌｪﾝﾀﾞｰ  ",		//215
		 "ﾏﾚｰ     ",		//216
		 "ﾘｶｷｽ    ",		//217
		 "ｱﾘｱｽ    ",		//218
		 "ﾋﾃﾞ     ",		//219
		 "ﾊｰｼｭﾊｲｻﾞ",		//220
		 "ｾﾅ      ",		//221
		 "ﾌﾟﾛｽﾄ   ",		//222
		 "ｾﾝｲﾁ    ",		//223
		 "ﾄﾞｯｹﾝ   ",		//224
		 "ｹﾞｯﾍﾟﾙｽ ",		//225
		 "ﾅﾆｰﾆ    ",		//226
		 "ﾊﾟｹｯﾄ   ",		//227
		 "ｺｰﾝ     ",		//228
		 "ﾏｸｸﾞﾘﾌ  ",		//229
		 "ﾍﾝﾀﾞｰｿﾝ ",		//230
		 "ﾀｲｿﾝ    ",		//231
		 "ﾗｰｷﾝ    ",		//232
		 "ﾊﾟｰｷﾝｽ  ",		//233
		 "ﾚﾅｰｹﾝ   ",		//234
		 "ﾏｯｹﾝﾛｰ  ",		//235
		 "ﾌﾞﾛｽ    ",		//236
		 "ｼﾞｭﾘｰ   ",		//237
		 "ﾕﾝｹﾙ    ",		//238
		 "ｻﾓﾝ     ",		//239
		 "ｸﾞﾚｰﾋﾞｰ ",		//240
		 "ｶﾞｰﾄﾞﾅｰ ",		//241
		 "ﾀﾞｽｷﾝ   ",		//242
		 "ﾄﾞﾅ     ",		//243
		 "ﾎｲｻﾞｰ   ",		//244
		 "ﾗｽﾀｰ    ",		//245
		 "ｽﾊﾟｰｷｰ  ",		//246
		 "ｶﾝｾｺ    ",		//247
		 "ｸﾞｯﾃﾝ   ",		//248
		 "ﾓﾘﾀｰ    ",		//249
		 "ｽﾍﾟﾝｻｰ  ",		//250
		 "ﾏﾓﾗ     ",		//251
		 "ｼｪﾝｶｰ   ",		//252
		 "ﾋﾟｹ     ",		//253
		 "ｲｰｷﾞｰ   ",		//254
		 "ﾌｨｯﾄ    ",		//255
		 "ｴﾙﾔｰﾝ   ",		//256
		 "ｴﾙｽﾘﾌﾄ  ",		//257
		 "ｴﾙﾌﾉｽﾁﾝ ",		//258
		 "ｴﾙﾌｶﾞﾝｸﾞ",		//259
		 "ｴﾙﾆｰﾆｮ  ",		//260
		 "ｴﾙﾌﾛｰﾚﾝ ",		//261
		 "ｴﾙｱﾗｲﾒﾝ ",		//262
		 "ｴﾙﾄﾞﾗﾄﾞ ",		//263
		 "ｴﾙﾒｽ    ",		//264
		 "ｴﾙｴﾘ    ",		//265
		 "ｴﾙﾊﾟﾁｰﾉ ",		//266
		 "ｴﾙｻﾙﾊﾞﾄﾙ",		//267
		 "ｴﾙﾌﾙ    ",		//268
		 "ｴﾙｽｲｰﾄ  ",		//269
		 "ｴﾙｻｲｰｽﾞ ",		//270
		 "ｴﾙﾀﾞﾑ   ",		//271
		 "ｴﾙｻﾚﾑ   ",		//272
		 "ｴﾙﾄｯｷｭ  ",		//273
		 "ｴﾙﾌﾗﾝｽ  ",		//274
		 "ｴﾙｼﾞﾝｼﾞｬ",		//275
		 "ｴﾙﾌﾚｯﾄﾞ ",		//276
		 "ｴﾙﾌｧｲﾝ  ",		//277
		 "ｴﾙﾋﾟｰﾄ  ",		//278
		 "ｴﾙﾏｲﾝ   ",		//279
		 "ｴﾙｻﾞ    ",		//280
		 "ｴﾙﾍﾞｽﾄ  ",		//281
		 "ｴﾙﾍﾞｰﾀ  ",		//282
		 "ｴﾙｻﾞﾍﾞｽ ",		//283
		 "ｴﾙﾓﾐｻｷ  ",		//284
		 "ｴﾙｶﾞｲﾑ  ",		//285
		 "ｴﾙｼｵﾝ   ",		//286
		 "ｴﾙﾄﾝｼﾞｮﾝ",		//287
		 "ｴﾙﾎﾞｰ   ",		//288
		 "ｴﾙｳﾞｨｽ  ",		//289
		 "ｴﾙｷﾃﾙ   ",		//290
		 "ｴﾙｴｽﾃﾞｰ ",		//291
		 "ｴﾙｶﾞﾝｽ  ",		//292
		 "ｴﾙﾃﾞﾝﾃ  ",		//293
		 "ｴﾙﾌｪｳｽ  ",		//294
		 "ｴﾙﾌﾕﾐ   ",		//295
		 "ｵｰｸﾞ    ",		//296
		 "ﾄﾞｰﾚ    ",		//297
		 "ﾌｫｯｸﾞ   ",		//298
		 "ﾆｭｰﾄ    ",		//299
		 "ｸﾛﾑ     ",		//300
		 "ﾏｸﾀﾞﾑ   ",		//301
		 "ｺﾞﾝｽｹ   ",		//302
		 "ｶﾞﾝﾄﾞｰﾙ ",		//303
		 "ﾎﾞﾝﾄﾞ   ",		//304
		 "ﾌｰｺﾞ    ",		//305
		 "ﾋﾞﾝﾎﾞ   ",		//306
		 "ﾋｷﾞﾝｽﾞ  ",		//307
		 "ﾔﾝﾏ     ",		//308
		 "ﾄﾞﾜｰﾘﾝ  ",		//309
		 "ｻﾞﾝﾏｾｯﾄ ",		//310
		 "ﾋﾞﾙｸﾙ   ",		//311
		 "ｼﾞﾝﾌﾟｿﾝ ",		//312
		 "ｸﾞﾗｯｾﾙ  ",		//313
		 "ｶﾞｲﾛｯｸ  ",		//314
		 "ﾀﾞｲｿﾝ   ",		//315
		 "ﾋﾟｯﾄ    ",		//316
		 "ｳｪﾌﾞ    ",		//317
		 "ﾏｰｸﾞ    ",		//318
		 "ﾘｽﾞﾚ    ",		//319
		 "ﾉｯｸ     ",		//320
		 "ｱﾄﾗ \u3000  ",		//321
		 "ｶﾞﾙｹﾝ   ",		//322
		 "ﾄﾞﾗﾑ    ",		//323
		 "ｸﾞﾗﾉｽ   ",		//324
		 "ﾄﾞｰﾑ    ",		//325
		 "ｱﾝﾄﾆｳｽ  ",		//326
		 "ｸﾞﾚｺﾞﾘｳｽ",		//327
		 "ｱﾚﾌ     ",		//328
		 "ﾊｰﾊﾞｰ   ",		//329
		 "ｹﾝﾄﾞｰﾝ  ",		//330
		 "ｹﾝﾀｽﾃｨｯｸ",		//331
		 "ｹﾝﾀｶｸﾗ  ",		//332
		 "ｹﾝﾀｯｸ   ",		//333
		 "ｹﾝﾀﾗｲｵﾝ ",		//334
		 "ｹﾝﾀｵﾚﾝﾁﾞ",		//335
		 "ｹﾝﾀﾛｳ   ",		//336
		 "ｹﾝｼﾞﾛｳ  ",		//337
		 "ｹﾝｻﾞﾌﾞﾛｳ",		//338
		 "ｹﾝｼﾛｳ   ",		//339
		 "ｹﾝｺﾞﾛｳ  ",		//340
		 "ｹﾝﾛｸﾛｳ  ",		//341
		 "ｹﾝｼﾁﾛｳ  ",		//342
		 "ｹﾝﾊﾁﾛｳ  ",		//343
		 "ｹﾝｸﾛｳ   ",		//344
		 "ｹﾝｼﾞｭｳﾛｳ",		//345
		 "ｹﾝｶﾞﾐﾈ  ",		//346
		 "ｹﾝｶﾞｸ   ",		//347
		 "ｹﾝｹﾝ    ",		//348
		 "ｹﾝﾀﾗｽ   ",		//349
		 "ｹﾝｻﾝ    ",		//350
		 "ｹﾝｺｳ    ",		//351
		 "ｹﾝﾀﾑ    ",		//352
		 "ｹﾝﾀｯｷｰ  ",		//353
		 "ｹﾝﾀｸﾛｰｽ ",		//354
		 "ｹﾝﾀｸﾝﾃ  ",		//355
		 "ｷﾞｮｼﾞﾝｵｳ",		//356
		 "ｹﾛﾘｱﾝ   ",		//357
		 "ｹﾛﾚﾗ    ",		//358
		 "ｹﾛﾘｽﾄ   ",		//359
		 "ｹﾛﾝﾊﾟｽ  ",		//360
		 "ｹﾛﾑ     ",		//361
		 "ｹﾛｼﾝ    ",		//362
		 "ｹﾛｯｸ    ",		//363
		 "ｹﾛﾘﾝｶﾞ  ",		//364
		 "ｹﾛﾜｯｻﾝ  ",		//365
		 "ｷﾞｮﾛｲﾁ  ",		//366
		 "ｷﾞｮﾛｼﾞ  ",		//367
		 "ｷﾞｮﾛｿﾞｳ ",		//368
		 "ｷﾞｮﾛｼ   ",		//369
		 "ｷﾞｮﾛｺﾞﾝ ",		//370
		 "ｷﾞｮﾛﾛｸ  ",		//371
		 "ｹﾛﾃｰﾌﾟ  ",		//372
		 "ｹﾛﾛﾌｨﾙ  ",		//373
		 "ｷﾞｮﾛｷｭ  ",		//374
		 "ｷﾞｮﾙﾝ   ",		//375
		 "ｹﾞｰﾀ    ",		//376
		 "ﾌｪﾝﾃｨ   ",		//377
		 "ﾀﾞｲﾙ    ",		//378
		 "ｸﾞｯﾁｨ   ",		//379
		 "ｴﾙﾒﾗﾙｽ  ",		//380
		 "ﾋﾞｰﾄﾝ   ",		//381
		 "ﾌﾞﾟﾗﾀﾞ  ",		//382
		 "ｸﾛｺ     ",		//383
		 "ｼｬﾅﾙ    ",		//384
		 "ﾌﾙｶﾞﾘ   ",		//385
		 "ｱﾄﾝﾆｳｽ  ",		//386
		 "ｼﾞｪｲﾑｽ  ",		//387
		 "ﾛｰﾗﾝﾄﾞ  ",		//388
		 "ｳｨｸﾘﾙ   ",		//389
		 "ｻﾏｾｯﾄ   ",		//390
		 "ﾄﾚｽﾀﾝ   ",		//391
		 "ﾌｫｯｸｽ   ",		//392
		 "ﾊｰﾍﾞｰ   ",		//393
		 "ｸﾛﾝｳｪﾙ  ",		//394
		 "ﾎｯﾌﾟｽ   ",		//395
		 "ﾍﾞﾝｼﾞｬﾐﾝ",		//396
		 "ﾊﾐﾙﾄﾝ   ",		//397
		 "ﾛｯｸ     ",		//398
		 "ﾆｭｰﾄﾝ   ",		//399
		 "ｵｰｸﾞ    ",		//400
		 "ｽﾘﾌﾄ    ",		//401
		 "ﾋﾟｯﾄ    ",		//402
		 "ﾜｯﾄ     ",		//403
		 "ﾌｧﾗｯﾄﾞ  ",		//404
		 "ﾋﾟｰﾙ    ",		//405
		 "ﾘｽﾚｰ    ",		//406
		 "ﾏｸﾄﾞﾅﾙﾄﾞ",		//407
		 "ｼﾝﾌﾟｿﾝ  ",		//408
		 "ｶｰﾀｰ    ",		//409
		 "ﾏｸﾐﾗﾝ   ",		//410
		 "ﾗｯｾﾙ    ",		//411
		 "ｸﾘｽ     ",		//412
		 "ﾜｼﾝﾄﾝ   ",		//413
		 "ｳｪﾌﾞｽﾀｰ ",		//414
		 "ｱﾚﾌ     ",		//415
		 "ﾎｲｯﾄﾏﾝ  ",		//416
		 "ｱﾄﾗｽ    ",		//417
		 "ﾐｯｸ     ",		//418
		 "ﾏｯｶｰﾄﾆｰ ",		//419
		 "ﾊﾘｿﾝ    ",		//420
		 "ﾌｭｰﾁｬｰ  ",		//421
		 "ﾎﾞﾝﾄﾞ   ",		//422
		 "ﾓｰﾘｽ    ",		//423
		 "ﾊﾉｰﾊﾞ   ",		//424
		 "ﾗﾝｶｽﾀｰ  ",		//425
		 "ﾚﾋﾞﾝ    ",		//426
		 "ﾋﾃﾞ     ",		//427
		 "ｾﾅ      ",		//428
		 "ﾄﾞｯｹﾝ   ",		//429
		 "ﾏｸｸﾞﾘﾌ  ",		//430
		 "ﾀｲｿﾝ    ",		//431
		 "ﾚﾅｰｹﾝ   ",		//432
		 "ﾏｯｹﾝﾛｰ  ",		//433
		 "ﾕﾝｹﾙ    ",		//434
		 "ｻﾓﾝ     ",		//435
		 "ｷｬﾘｰ    ",		//436
		 "ｳｰｺﾞ    ",		//437
		 "ｶｰﾙ     ",		//438
		 "ｸﾘｽﾃｨ   ",		//439
		 "ﾄﾞﾗﾝｸ   ",		//440
		 "ｸﾚｲ     ",		//441
		 "ｱﾎﾟﾛﾝ   ",		//442
		 "ｽｹﾄﾙ    ",		//443
		 "ｿﾞｰﾝ    ",		//444
		 "ﾁﾋﾞﾄﾞﾗ  ",		//445
		 "ｶﾞｲ     "		//446
		 , "        "
	};

	void Awake()
	{
		// GameObject.Find returns null if no object has this name, and the two GetComponent calls
		// then throw, so a scene object named MainCamera carrying Main and FQWEB is required.
		MainCamera = GameObject.Find("MainCamera");
		fqmain = MainCamera.GetComponent<Main>();
		Fqweb = MainCamera.GetComponent<FQWEB>();

		Debug.Log("- Suuji construct done! -");
	}
	void Start()
	{
		font_style = new GUIStyle();                        // スタイル型の新しいインスタンス
		font_style.font = null;      // デフォルトのフォント
		font_style.fontSize = FONTSIZE_L;                   // サイズを１６に設定
		font_style.fontStyle = FontStyle.Normal;                // スタイルは通常体
		font_style.normal.textColor = new Color(1, 1, 1, 1);    // 色は白に設定

		// Counts this component's Start on the shared Main instance; it runs after font_style is
		// ready, so drawing that uses the style is available from this point.
		fqmain.Suuji_Start++;

	}

	/// <summary>
	/// Screen-space blit from the EiSuuji atlas: destination corners are only multiplied by fScale,
	/// and start/end corners become a Rect of width end-start. The source rect stays in texture
	/// units. A different texture is logged as an error but the EiSuuji draw call is still made.
	/// </summary>
	void g_drawImage_suu(Texture tex, float dxs, float dys, float dxe, float dye, float sxs, float sys, float sxe, float sye)
	{
		dxs *= fqmain.fScale;
		dys *= fqmain.fScale;
		dxe *= fqmain.fScale;
		dye *= fqmain.fScale;

		if (tex != Fqweb.EiSuuji)
		{
			Debug.LogError("g_drawImage_suu tex != Fqweb.EiSuuji tex:" + tex);
		}
		Fqweb.DrawTextureEisuuji_Set(new Rect(dxs, dys, dxe - dxs, dye - dys), new Rect(sxs, sys, sxe - sxs, sye - sys));

	}
	/// <summary>
	/// Same as g_drawImage_suu but for the FQ_Icon2 atlas: corners scaled by fScale, mismatched
	/// texture logged, FQ_Icon2 draw call made regardless.
	/// </summary>
	void g_drawImageFQ_Icon(Texture tex, float dxs, float dys, float dxe, float dye, float sxs, float sys, float sxe, float sye)
	{
		dxs *= fqmain.fScale;
		dys *= fqmain.fScale;
		dxe *= fqmain.fScale;
		dye *= fqmain.fScale;

		if (tex != Fqweb.FQ_Icon2)
		{
			Debug.LogError("g_drawImageFQ_Icon suuji tex != Fqweb.FQ_Icon2 tex:" + tex);
		}
		Fqweb.DrawTextureFQ_Icon_Set(new Rect(dxs, dys, dxe - dxs, dye - dys), new Rect(sxs, sys, sxe - sxs, sye - sys));
	}
	/// <summary>
	/// Generic screen-space blit of any texture through DrawTextureWithTexCoords_, with the same
	/// fScale scaling of destination corners.
	/// </summary>
	void g_drawImage(Texture tex, float dxs, float dys, float dxe, float dye, float sxs, float sys, float sxe, float sye)
	{
		dxs *= fqmain.fScale;
		dys *= fqmain.fScale;
		dxe *= fqmain.fScale;
		dye *= fqmain.fScale;

		Fqweb.DrawTextureWithTexCoords_(new Rect(dxs, dys, dxe - dxs, dye - dys), new Rect(sxs, sys, sxe - sxs, sye - sys), tex);

	}
	/// <summary>
	/// Game-space blit: each destination corner is zoomed by g_fKakudai, shifted by Draw_Offset and
	/// GameS, then scaled by fScale. For example x=10 with g_fKakudai 2, offsets summing to 5 and
	/// fScale 1.5 gives (20+5)*1.5 = 37.5. The texture identity picks the atlas-specific or generic
	/// draw call.
	/// </summary>
	void g_drawImage_arg(Texture tex, float dxs, float dys, float dxe, float dye, float sxs, float sys, float sxe, float sye)
	{
		dxs = (dxs * Fqweb.g_fKakudai + fqmain.Draw_Offset_X + fqmain.GameSX) * fqmain.fScale;
		dys = (dys * Fqweb.g_fKakudai + fqmain.Draw_Offset_Y + fqmain.GameSY) * fqmain.fScale;
		dxe = (dxe * Fqweb.g_fKakudai + fqmain.Draw_Offset_X + fqmain.GameSX) * fqmain.fScale;
		dye = (dye * Fqweb.g_fKakudai + fqmain.Draw_Offset_Y + fqmain.GameSY) * fqmain.fScale;

		if (tex == Fqweb.FQ_Icon2)
		{
			Fqweb.DrawTextureFQ_Icon_Set(new Rect(dxs, dys, dxe - dxs, dye - dys), new Rect(sxs, sys, sxe - sxs, sye - sys));
		}
		else if (tex == Fqweb.EiSuuji)
		{
			Fqweb.DrawTextureEisuuji_Set(new Rect(dxs, dys, dxe - dxs, dye - dys), new Rect(sxs, sys, sxe - sxs, sye - sys));
		}
		else
		{
			Fqweb.DrawTextureWithTexCoords_(new Rect(dxs, dys, dxe - dxs, dye - dys), new Rect(sxs, sys, sxe - sxs, sye - sys), tex);
		}

	}
	/// <summary>
	/// Like g_drawImage_arg but takes origin plus lengths: the origin gets zoom, offsets and
	/// fScale, while the lengths get only zoom and fScale, since offsets must not change a size.
	/// </summary>
	void g_drawImage_xlyl(Texture tex, float dxs, float dys, float dxl, float dyl, float sxs, float sys, float sxl, float syl)
	{
		dxs = (dxs * Fqweb.g_fKakudai + fqmain.Draw_Offset_X + fqmain.GameSX) * fqmain.fScale;
		dys = (dys * Fqweb.g_fKakudai + fqmain.Draw_Offset_Y + fqmain.GameSY) * fqmain.fScale;
		dxl = (dxl * Fqweb.g_fKakudai) * fqmain.fScale;
		dyl = (dyl * Fqweb.g_fKakudai) * fqmain.fScale;

		if (tex == Fqweb.FQ_Icon2)
		{
			Fqweb.DrawTextureFQ_Icon_Set(new Rect(dxs, dys, dxl, dyl), new Rect(sxs, sys, sxl, syl));
		}
		else if (tex == Fqweb.EiSuuji)
		{
			Fqweb.DrawTextureEisuuji_Set(new Rect(dxs, dys, dxl, dyl), new Rect(sxs, sys, sxl, syl));
		}
		else
		{
			Fqweb.DrawTextureWithTexCoords_(new Rect(dxs, dys, dxl, dyl), new Rect(sxs, sys, sxl, syl), tex);
		}

	}
	/// <summary>
	/// Unlike the image helpers, these rectangle coordinates are passed on without fScale or zoom.
	/// </summary>
	void g_drawRect(int sx, int sy, int xl, int yl)
	{
		Fqweb.g_drawRect(sx, sy, xl, yl);
	}
	void g_fillRect(int sx, int sy, int xl, int yl)
	{
		Fqweb.g_fillRect(sx, sy, xl, yl);

	}
	/// <summary>
	/// Position is scaled by fScale here while g_setFont_opt scales the font size, so callers pass
	/// unscaled values for both.
	/// </summary>
	void g_drawString(string str, int sx, int sy)
	{
		sx = (int)(sx * fqmain.fScale);
		sy = (int)(sy * fqmain.fScale);

		int xl = (int)(str.Length * fqmain.fScale);
		int yl = (int)(str.Length * fqmain.fScale);

		Rect DrawRect = new Rect(sx, sy, xl, yl);
		Fqweb.g_drawLabel(str, DrawRect, font_style);
	}
	/// <summary>
	/// Font size is stored pre-scaled: size 14 with fScale 2 gives 28.
	/// </summary>
	void g_setFont(int size)
	{
		font_style.fontSize =(int)( size*fqmain.fScale);

	}

	/// <summary>
	/// Sets both the shared style's size and FQWEB's current colour, so the colour applies to the
	/// next g_drawString.
	/// </summary>
	void g_setFont_opt(int size, Color col)
	{

		font_style.fontSize =(int)( size*fqmain.fScale);
		Fqweb.g_setColor(col);
	}

	/// <summary>
	/// Draws one fixed 32x16 cell at texture (96,144) from FQ_Icon2 in game space, so sx and sy are
	/// game coordinates zoomed by g_fKakudai.
	/// </summary>
	public void LvUp_draw(float sx, float sy, int count)
	{
		float a = 96.0f;
		float b = 128.0f + 16.0f;

		if (!Fqweb.FQ_Icon2)
		{
			Debug.LogError(" LvUp_draw Assign FQiconTexture in the inspector!!! ");
		}
		else
		{
			g_drawImage_arg(Fqweb.FQ_Icon2, sx, sy, sx + 32, sy + 16, a, b, a + 32, b + 16);
		}
	}
	/// <summary>
	/// Icons are 16x16 cells from FQ_Icon2: indices 0..31 sit on the row at y=16 and 32 and above
	/// move to the row at y=32 after subtracting 32. For example num 40 becomes 8 with a=128, b=32.
	/// The destination is a 16*bai square in screen space.
	/// </summary>
	public void mark_draw(int num, float sx, float sy, float bai = 1.0f)
	{
		float b = 16.0f;

		if (num >= 32)
		{
			num -= 32; b = 32.0f;
		}

		float a = num * 16.0f;

		// After the row fold, a reaches 512 once the reduced num is 32 or more, which is an
		// original num of 64 or above; these are logged and skipped.
		if (a >= 512.0f)
		{
			Debug.LogError(" mark_draw gx >= 512.0f!!! num:" + num);
			return;
		}

		if (!Fqweb.FQ_Icon2)
		{
			Debug.LogError(" mark_draw Assign FQiconTexture in the inspector!!! ");
		}
		else
		{
			g_drawImageFQ_Icon(Fqweb.FQ_Icon2, sx, sy, sx + 16.0f * bai, sy + 16.0f * bai, a, b, a + 16.0f, b + 16.0f);
		}
	}

	/// <summary>
	/// Draws glyph index num from the EiSuuji atlas as an 8x16 (times bai) screen-space cell,
	/// sourcing a 32x64 texel cell at column num*32 of the chosen row.
	/// </summary>
	public void paint_suuji_one(int num, int color, float sx, float sy, float bai = 1.0f, int kage = 0)
	{
		// Indices above 77 have no cell and draw nothing, which covers the 78 and 79 that
		// Excang_code can return.
		if (num > 77)
		{
			return;
		}

		// Row selection: 0..9 on row 0; 10..22 at y=128 and 23..35 at y=192; 36..48 at y=256 and
		// 49..61 at y=320; 62..77 at y=64. For example 40 becomes column 4 on row 256, and 74
		// becomes column 12 on row 64.
		float b;

		//	1. ベースのy座標を算出
		if (num > 61)
		{
			num = num - 62;
			b = 64.0f;
		}
		else if (num > 35)
		{
			num = num - 36;
			if (num > 12)
			{
				num = num - 13;
				b = 320.0f;
			}
			else
			{
				b = 256.0f;
			}
		}
		else if (num > 9)
		{
			num = num - 10;
			if (num > 12)
			{
				num = num - 13;
				b = 192.0f;
			}
			else
			{
				b = 128.0f;
			}
		}
		else
		{
			b = 0;
		}
		// Colour indices above 7 fall back to 0 (white); negative ones also end up white through
		// Get_Color's default case.
		if (color > 7)
		{
			color = 0;
		}
		// Column offset in texels, e.g. column 12 gives a=384 and a source span of 384..416.
		float a = num * 32.0f;

		if (!Fqweb.EiSuuji)
		{
			Debug.LogError(" paint_suuji_one Assign suuji_moji in the inspector!!! ");
		}
		else
		{
			// kage 1 first draws a black copy offset one unit up-left, kage 2 one unit down-right;
			// any other value draws no outline.
			if (kage == 1)
			{
				Fqweb.g_setGUIColor(Color.black);
				g_drawImage_suu(Fqweb.EiSuuji, sx - 1, sy - 1, sx - 1 + 8.0f * bai, sy - 1 + 16.0f * bai, a, b, a + 32.0f, b + 64.0f);
			}
			else if (kage == 2)
			{
				Fqweb.g_setGUIColor(Color.black);
				g_drawImage_suu(Fqweb.EiSuuji, sx + 1, sy + 1, sx + 1 + 8.0f * bai, sy + 1 + 16.0f * bai, a, b, a + 32.0f, b + 64.0f);
			}

			Color col = Get_Color(color); //color
			Fqweb.g_setGUIColor(col);
			g_drawImage_suu(Fqweb.EiSuuji, sx, sy, sx + 8.0f * bai, sy + 16.0f * bai, a, b, a + 32.0f, b + 64.0f);
			// The GUI colour is restored to white so later draws that set no colour are not
			// tinted.
			Fqweb.g_setGUIColor(Color.white);
		}
	}

	/// <summary>
	/// Same glyph and row lookup as paint_suuji_one, but every draw goes through g_drawImage_arg,
	/// so the position and the one-unit outline offset are game units zoomed by g_fKakudai and
	/// shifted by the game offsets.
	/// </summary>
	public void paint_suuji_one_arg(int num, int color, float sx, float sy, float bai, int kage = 0)
	{
		if (num > 77)
		{
			return;
		}

		float b;

		//	1. ベースのy座標を算出
		if (num > 61)
		{
			num = num - 62;
			b = 64.0f;
		}
		else if (num > 35)
		{
			num = num - 36;
			if (num > 12)
			{
				num = num - 13;
				b = 320.0f;
			}
			else
			{
				b = 256.0f;
			}
		}
		else if (num > 9)
		{
			num = num - 10;
			if (num > 12)
			{
				num = num - 13;
				b = 192.0f;
			}
			else
			{
				b = 128.0f;
			}
		}
		else
		{
			b = 0;
		}
		if (color > 7)
		{
			color = 0;
		}
		float a = num * 32.0f;

		if (!Fqweb.EiSuuji)
		{
			Debug.LogError(" paint_suuji_one Assign suuji_moji in the inspector!!! ");
		}
		else
		{
			if (kage == 1)
			{
				Fqweb.g_setGUIColor(Color.black);
				g_drawImage_arg(Fqweb.EiSuuji, sx - 1, sy - 1, sx - 1 + 8.0f * bai, sy - 1 + 16.0f * bai, a, b, a + 32.0f, b + 64.0f);
			}
			else if (kage == 2)
			{
				Fqweb.g_setGUIColor(Color.black);
				g_drawImage_arg(Fqweb.EiSuuji, sx + 1, sy + 1, sx + 1 + 8.0f * bai, sy + 1 + 16.0f * bai, a, b, a + 32.0f, b + 64.0f);
			}

			Color col = Get_Color(color); //color
			Fqweb.g_setGUIColor(col);
			g_drawImage_arg(Fqweb.EiSuuji, sx, sy, sx + 8.0f * bai, sy + 16.0f * bai, a, b, a + 32.0f, b + 64.0f);
			Fqweb.g_setGUIColor(Color.white);
		}
	}

	/// <summary>
	/// sx is the right edge: digits are placed leftward in 8-unit steps, ones first, with leading
	/// zeros suppressed. For num -205 the value becomes 205 (s4=2, s3=0, s2=5), drawing 5 at sx-8,
	/// 0 at sx-16, 2 at sx-24 and the minus glyph 74 at sx-32.
	/// </summary>
	public void paint_suuji(int num, int color, int sx, int sy, float fbai = 1.0f, int kage = 0)
	{
		bool minus = false;
		if (num < 0)
		{
			num = num * -1;
			minus = true;
		}

		// Magnitudes above 999 are clamped, so -1500 shows as -999; the 8-unit step does not grow
		// with fbai.
		if (num > 999)
		{
			num = 999;
		}

		int s4 = num / 100;
		int s3 = (num - s4 * 100) / 10;
		// Ones digit as the remainder after hundreds and tens are removed: 205 - 200 - 0 = 5.
		int s2 = num - (s4 * 100) - (s3 * 10);

		sx -= 8;
		paint_suuji_one(s2, color, sx, sy, fbai, kage);

		// The tens digit is drawn when it or the hundreds digit is non-zero, so 205 keeps its
		// middle 0 while 5 draws a single digit.
		if ((s3 != 0) || (s4 != 0))
		{
			sx -= 8;
			paint_suuji_one(s3, color, sx, sy, fbai, kage);
		}

		if (s4 != 0)
		{
			sx -= 8;
			paint_suuji_one(s4, color, sx, sy, fbai, kage);
		}

		if (minus)
		{
			sx -= 8;
			paint_suuji_one(74, color, sx, sy, fbai, kage);
		}
	}

	/// <summary>
	/// Draws exactly two hex digits left to right from sx in game space; glyph indices 10..15 are
	/// the cells Excang_code returns for 'A'..'F'. For example 171 gives s2=10 and s1=11, and
	/// values above 255 clamp to 255.
	/// </summary>
	public void paint_16suu(int num, int color, int sx, int sy, float fbai = 1.0f)
	{
		if (num > 255)
		{
			num = 255;
		}

		int s2 = num / 16;
		int s1 = num - s2 * 16;

		paint_suuji_one_arg(s2, color, sx, sy, fbai);
		sx += 8;
		paint_suuji_one_arg(s1, color, sx, sy, fbai);
	}

	/// <summary>
	/// Maps a character code to a glyph index for paint_suuji_one. ' '..')' give 0-9, '0'..'9' give
	/// 0-9, '@'..'_' give 9-40 ('A' is 10), and '`'..127 give 35-66 ('a' is 36). Results of 256 and
	/// up, and -1 for unmapped codes, are never painted by the UTF_draw callers' 0&lt;=i&lt;256 check.
	/// </summary>
	public int Excang_code(int cc)
	{
		if ((cc >= ' ') && (cc <= ')'))
		{
			return cc - 32;
		}
		if ((cc >= '0') && (cc <= '9'))
		{
			return cc - '0';
		}
		if ((cc >= '@') && (cc <= '_'))
		{
			return (cc - '@') + 9;
		}
		if ((cc >= '`') && (cc <= 127))
		{
			return ((cc - '`') + 36) - 1;
		}
		if (cc == 222)
		{
			return 78;
		}
		if (cc == 223)
		{
			return 79;
		}
		if (cc == 176)
		{
			return 74;
		}
		if (cc == '+')
		{
			return 72;
		}
		if (cc == '-')
		{
			return 74;
		}
		if (cc == '.')
		{
			return 75;
		}
		if (cc == '/')
		{
			return 76;
		}
		if (cc == ':')
		{
			return 77;
		}
		if (cc == 221)
		{
			return (cc - 176) + 256;
		}
		if ((cc >= 177) && (cc <= 222))
		{
			return (cc - 177) + 256;
		}
		if ((cc >= 167) && (cc <= 175))
		{
			return ((cc - 167) + 46) + 256;
		}
		return -1;
	}

	/// <summary>
	/// Draws up to draw_max (clamped 1..8) characters of a member name as a GUI label with a black
	/// copy one unit down-right behind the coloured text.
	/// </summary>
	public void Name_draw(int num, int color, int sx, int sy, int draw_max, bool R_flag, int size = 0)
	{
		if (draw_max > 8)
		{
			draw_max = 8;
		}
		if (draw_max < 1)
		{
			draw_max = 1;
		}

		if ((num < 0) || (num >= MemberName.Length))
		{
			return;
		}

		string name = MemberName[num];

		// The count of non-space characters becomes the number of leading characters taken, which
		// trims the trailing space padding of the table entries.
		int length = 0;
		for (int i = 0; i < name.Length; i++)
		{
			if (name[i] != ' ')
			{
				length++;
			}
		}
		if (length == 0)
		{
			return;
		}

		if (draw_max < length)
		{
			length = draw_max;
		}
		string disp_str = name.Substring(0, length);

		// R_flag centres the text in a field of draw_max 14-unit cells: with draw_max 8 and length
		// 4, sx moves right by 56 - 28 = 28.
		if (R_flag)
		{
			sx = sx + draw_max * 14 / 2;
			sx = sx - length * 14 / 2;
		}

		int fontsize = FONTSIZE_M;
		if (size == 0)
		{
			fontsize = FONTSIZE_M;
		}
		else
		{
			fontsize = size;
		}

		// Bold is set only for this call; the style is put back to Normal at the end because
		// font_style is shared with every other label draw.
		font_style.fontStyle = FontStyle.Bold;
		g_setFont_opt(fontsize, Color.black);
		g_drawString(disp_str, sx + 1, sy + 1);

		g_setFont_opt(fontsize, Get_Color(color)); 

		g_drawString(disp_str, sx, sy);
		font_style.fontStyle = FontStyle.Normal;
	}

	/// <summary>
	/// Centred variant: sx is treated as the midpoint and moved left by length*fontsize/4, e.g. 4
	/// characters at size 16 shift it by 16. Bold is optional, but the style is always reset to
	/// Normal.
	/// </summary>
	public void Name_draw_c(int num, int color, int sx, int sy, int draw_max, int size = 0, bool bold=true)
	{
		if (draw_max > 8)
		{
			draw_max = 8;
		}
		if (draw_max < 1)
		{
			draw_max = 1;
		}

		if ((num < 0) || (num >= MemberName.Length))
		{
			return;
		}

		string name = MemberName[num];

		int length = 0;
		for (int i = 0; i < name.Length; i++)
		{
			if (name[i] != ' ')
			{
				length++;
			}
		}
		if (length == 0)
		{
			return;
		}

		if (draw_max < length)
		{
			length = draw_max;
		}
		string disp_str = name.Substring(0, length);

		int fontsize = FONTSIZE_L;
		if (size == 0)
		{
			fontsize = FONTSIZE_L;
		}
		else
		{
			fontsize = size;
		}

		sx -= length * fontsize / 4;

		if(bold == true){
			font_style.fontStyle = FontStyle.Bold;
		}

		g_setFont_opt(fontsize, Color.black);
		g_drawString(disp_str, sx + 1, sy + 1);

		g_setFont_opt(fontsize, Get_Color(color));	

		g_drawString(disp_str, sx, sy);
		font_style.fontStyle = FontStyle.Normal;
	}


	/// <summary>
	/// Draws a string with atlas glyphs in screen space, at most draw_max characters, advancing a
	/// fixed 8 units per character regardless of fbai. A draw_max of zero or less draws nothing.
	/// </summary>
	public void UTF_draw(string str, int color, int sx, int sy, int draw_max, int flag, float fbai = 1.0f)
	{
		int len = str.Length;
		if (len > draw_max)
		{
			len = draw_max;
		}

		// len値が不正です。
		if (len == 0)
		{
			return;
		}

		int cod;
		int i;
		char[] tmp = str.ToCharArray();
		for (int k = 0; k < len; k++)
		{
			// Code folding: chars above 0xFF00 become code-0xFF00+64 (0xFF21 becomes 97), other
			// chars above 255 keep their low byte (0x30A2 becomes 0xA2), and 8-bit chars pass
			// through.
			int code = tmp[k];
			// では、8bitならそのまま、16なら上位8bit取り除く
			if (code > 0xFF00)
			{
				cod = code - 0xFF00 + 64;
			}
			else if (code > 255)
			{
				cod = (code & 255);/* 全角文字の場合、下位8bitのみ取り出す */
			}
			else
			{
				cod = code;
			}

			// A folded code of 0, e.g. from 0x3000 whose low byte is 0, neither draws nor
			// advances; a space advances without drawing.
			if (cod != 0)
			{
				if (cod != ' ')
				{
					i = Excang_code(cod);
					// Only indices 0..255 are painted, so characters Excang_code maps to -1 or 256
					// and above leave a blank 8-unit gap.
					if (i >= 0 && i < 256)
					{
						paint_suuji_one(i, color, sx, sy, fbai);
					}
				}
				sx = sx + 8;
			}
		}
	}

	/// <summary>
	/// Game-space twin of UTF_draw: glyphs go through paint_suuji_one_arg and the advance grows
	/// with fbai, e.g. fbai 1.5 steps (int)12 units.
	/// </summary>
	public void UTF_draw_arg(string str, int color, int sx, int sy, int draw_max, int flag, float fbai = 1.0f)
	{
		int len = str.Length;
		if (len > draw_max)
		{
			len = draw_max;
		}

		// len値が不正です。
		if (len == 0)
		{
			return;
		}

		int cod;
		int i;
		char[] tmp = str.ToCharArray();
		for (int k = 0; k < len; k++)
		{
			int code = tmp[k];
			// では、8bitならそのまま、16なら上位8bit取り除く
			if (code > 0xFF00)
			{
				cod = code - 0xFF00 + 64;
			}
			else if (code > 255)
			{
				cod = (code & 255);/* 全角文字の場合、下位8bitのみ取り出す */
			}
			else
			{
				cod = code;
			}

			if (cod != 0)
			{
				if (cod != ' ')
				{
					i = Excang_code(cod);
					if (i >= 0 && i < 256)
					{
						paint_suuji_one_arg(i, color, sx, sy, fbai);
					}
				}
				sx = sx + (int)(8.0f * fbai);
			}
		}
	}
	/// <summary>
	/// Maps the colour indices used by the paint and draw methods; 0 and any value outside 1..7
	/// give white, 3 is RGB (1,0.5,0) and 7 is RGB (1,0.5,0.5).
	/// </summary>
	public Color Get_Color(int color)
	{
		Color col;

		switch (color)
		{
			case 0:
			default:
				col = Color.white;
				break;
			case 1:
				col = Color.yellow;
				break;
			case 2:
				col = Color.cyan;
				break;
			case 3:
				col = new Color(1.0f, 0.5f, 0.0f, 1.0f);
				break;
			case 4:
				col = Color.green;
				break;
			case 5:
				col = Color.red;
				break;
			case 6:
				col = Color.blue;
				break;
			case 7:
				col = new Color(1.0f, 0.5f, 0.5f, 1.0f);
				break;
		}
		return col;
	}
	/* クラス文字ルーチン */
	public void Class_draw(int num, int color, int sx, int sy, int draw_max, int size = 0)
	{
		// Unlike Name_draw, the first draw_max characters are taken as stored, trailing padding
		// spaces included, and the text is left-aligned at sx.
		if ((num < 0) || (num > 99))
		{
			return;
		}

		if (draw_max > 8)
		{
			draw_max = 8;
		}
		if (draw_max < 1)
		{
			draw_max = 1;
		}

		string name = ClassName[num];
		string disp_str = name.Substring(0, Math.Min(draw_max, name.Length));
		int fontsize = FONTSIZE_M;
		if (size == 0)
		{
			fontsize = FONTSIZE_M;
		}
		else
		{
			fontsize = size;
		}

		g_setFont_opt(fontsize, Color.black);
		g_drawString(disp_str, sx + 1, sy + 1);

		g_setFont_opt(fontsize, Get_Color(color));	

		g_drawString(disp_str, sx, sy);
	}

	/// <summary>
	/// Centred class label: non-space characters are counted after the same folding as UTF_draw,
	/// and sx moves left by 4 per character, so 3 counted characters shift it by 12.
	/// </summary>
	public void Class_draw_c(int num, int color, int sx, int sy, int draw_max, int size = 0)
	{
		if ((num < 0) || (num > 99))
		{
			return;
		}

		if (draw_max > 8)
		{
			draw_max = 8;
		}
		if (draw_max < 1)
		{
			draw_max = 1;
		}

		int cod,code;
		string name = ClassName[num];
		string disp_str = name.Substring(0, Math.Min(draw_max, name.Length));

		int len = disp_str.Length;
		int length = 0;
		char[] tmp = disp_str.ToCharArray();
		for (int k = 0; k < len; k++)
		{
			code = tmp[k];
			// では、8bitならそのまま、16なら上位8bit取り除く
			if (code > 0xFF00)
			{
				cod = code - 0xFF00 + 64;
			}
			else if (code > 255)
			{
				cod = (code & 255);/* 全角文字の場合、下位8bitのみ取り出す */
			}
			else
			{
				cod = code;
			}

			// Folded code 0 and spaces are not counted, so a label that is all padding returns
			// without drawing.
			if ((cod != 0) && (cod != ' '))
			{
				length++;
			}
		}

		if (length == 0)
		{
			return;
		}
		sx -= length * 4;
		int fontsize = FONTSIZE_L;
		if (size == 0)
		{
			fontsize = FONTSIZE_L;
		}
		else
		{
			fontsize = size;
		}

		g_setFont_opt(fontsize, Color.black);
		g_drawString(disp_str, sx + 1, sy + 1);

		g_setFont_opt(fontsize, Get_Color(color));

		g_drawString(disp_str, sx, sy);
	}


	// HP MP LV等の数値を描く
	void Para_draw(int num, int color, int sx, int sy, int para, int CF)
	{
		// キャラデータからパラメーターを取り出す
		int Datapt = num * 32 + para;

		// Reads a parameter byte from a 32-entry record per character, starting at GRADMAX in
		// grbufdata; values below zero get 256 added so they read as 0..255.
		int cc = fqmain.grbufdata[fqmain.GRADMAX + Datapt];

		if (cc < 0)
		{
			cc += 256;
		}

		// CF 1 keeps the high nibble and CF 2 the low one, e.g. -56 becomes 200, giving 12 or 8.
		// The value is then right-aligned to end at sx+24, leaving room for three digits.
		if (CF == 1)
		{
			cc /= 16;
		}
		if (CF == 2)
		{
			cc &= 0xf;
		}
		paint_suuji(cc, color, sx + 24, sy);

	}

	/// <summary>
	/// Draws one 16x16 digit cell from the FQ_Icon2 row at y=96 in screen space; a non-zero col
	/// moves ten cells right, e.g. num 3 with col 1 gives a=208.
	/// </summary>
	void L_suuji_put(int num, int sx, int sy, int col)
	{
		int a = num * 16;
		int b = 96;

		if (col != 0)
		{
			a += 10 * 16;
		}

		if (!Fqweb.FQ_Icon2)
		{
			Debug.LogError(" Assign FQiconTexture in the inspector!!! ");
		}
		else
		{
			g_drawImageFQ_Icon(Fqweb.FQ_Icon2, sx, sy, sx + 16, sy + 16, a, b, a + 16, b + 16);
		}
	}

	/// <summary>
	/// Two-digit number drawn left to right in 16-unit steps, with the tens digit omitted when
	/// zero: 27 draws 2 at sx and 7 at sx+16, while 7 draws only at sx.
	/// </summary>
	public void team_num_draw(int num, int sx, int sy, int col)
	{
		int units = num % 10;
		int tens = num / 10;

		if (tens != 0)
		{
			L_suuji_put(tens, sx, sy, col);
			sx += 16;
		}
		L_suuji_put(units, sx, sy, col);
	}

}
