/*
 * Copies the typed ID and password into their display labels, clears both input fields, logs the
 * ID and the active scene, then loads Scene1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class InputID : MonoBehaviour {
	public InputField inputField_ID;
	public InputField inputField_pass;
	public Text text_ID;
	public Text text_pass;

	private string str_ID = string.Empty;
	private string str_pass = string.Empty;
	// Use this for initialization
	void Start () {
		string sceneName = SceneManager.GetActiveScene ().name;
		Debug.Log ("Now scene is " + sceneName);

	}
	/// <summary>
	/// InputField 用イベント
	/// </summary>
	public void SaveText(){
		str_ID = this.inputField_ID.text;
		if (str_ID != null) {
			this.text_ID.text = str_ID;
		} 
		//入力欄を空に
		this.inputField_ID.text = string.Empty;

		str_pass = this.inputField_pass.text;
		if (str_pass != null) {
			this.text_pass.text = str_pass;
		} 

		//入力欄を空に
		this.inputField_pass.text = string.Empty;


		//デバッグでメッセージ表示
		Debug.Log ("Now str_ID is " + str_ID);
		// Only whether the password is empty gets logged, never its value.
		Debug.Log ("Now str_pass is " + (string.IsNullOrEmpty (str_pass) ? "empty" : "set"));
		SceneManager.LoadScene ("Scene1");
		// LoadScene takes effect after the current frame, so this still reports the scene that
		// called SaveText.
		string sceneName = SceneManager.GetActiveScene ().name;
		Debug.Log ("Now scene is " + sceneName);
	}
}
