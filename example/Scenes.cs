// The start: builds the game's two scenes as the engine's scene files would, and wires what the
// Inspector would have wired.
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.StandIn;
using PrivifenFQ1Project;

namespace FQStart
{
	/// <summary>
	/// Scene builders registered with the engine by name. inputID keeps the ID scene's component so
	/// Runner can reach its fields.
	/// </summary>
	public static class Scenes
	{
		public static InputID inputID;
		/// <summary>
		/// Created on the first AssetUrl call that needs it and reused after that.
		/// </summary>
		static FQStubs.AssetServer assetServer;

		// The asset server's address that Main.strMyUrl is set to: FQ_ASSET_URL, else the stand-in
		// server started here on the AssetServer folder.
		public static string AssetUrl()
		{
			string url = System.Environment.GetEnvironmentVariable("FQ_ASSET_URL");
			if (!string.IsNullOrEmpty(url)) return url;
			if (assetServer == null) assetServer = new FQStubs.AssetServer(FQStubs.AssetServer.FindFolder());
			return assetServer.Url;
		}

		public static void Register()
		{
			Engine.RegisterScene("InputID", BuildInputID);
			Engine.RegisterScene("Scene1", BuildScene1);
		}

		static void BuildInputID()
		{
			GameObject canvas = new GameObject("Canvas");
			InputField id = new GameObject("InputField_ID").AddComponent<InputField>();
			InputField pass = new GameObject("InputField_pass").AddComponent<InputField>();
			Text textId = new GameObject("Text_ID").AddComponent<Text>();
			Text textPass = new GameObject("Text_pass").AddComponent<Text>();
			// InputID sits on the Canvas, and its four fields are wired to separate objects, as
			// the Inspector would link them.
			inputID = canvas.AddComponent<InputID>();
			inputID.inputField_ID = id;
			inputID.inputField_pass = pass;
			inputID.text_ID = textId;
			inputID.text_pass = textPass;
		}

		static void BuildScene1()
		{
			GameObject cam = new GameObject("MainCamera");
			// Main.BundleLoad builds its downloads from strMyUrl, such as strMyUrl + "/Map.zip".
			cam.AddComponent<Main>().strMyUrl = AssetUrl();
			// All game components go on MainCamera, because their Awake methods look each other up
			// with GameObject.Find("MainCamera").GetComponent.
			FQWEB web = cam.AddComponent<FQWEB>();
			cam.AddComponent<Camp>();
			cam.AddComponent<Status>();
			cam.AddComponent<Suuji>();
			cam.AddComponent<TeamManeger>();
			cam.AddComponent<Grand>();
			cam.AddComponent<DataTable>();
			cam.AddComponent<EventData>();
			cam.AddComponent<YaManeger>();
			cam.AddComponent<CharaData>();
			cam.AddComponent<Purchaser>();
			web.baseMaterial = new Material("baseMaterial");
			web.FQ_IconMaterial = new Material("FQ_icon2");
			web.EiSuujiMaterial = new Material("suuji_moji");
			// With "as", an asset that is missing or is not a Texture leaves the field null.
			web.MagicBmp = Resources.Load("Sprites/magic") as Texture;
			web.Allchara = Resources.Load("Sprites/Allchara") as Texture;
			web.AllcharaUra = Resources.Load("Sprites/AllcharaUra") as Texture;
			web.WhiteBordBmp = Resources.Load("Sprites/WhiteBord") as Texture;
		}
	}
}
