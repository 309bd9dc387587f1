/*
 * Checks the ID entry screen through the Runner. The entered ID and password show in their text
 * fields, and the input fields are emptied. The log says whether a password was set or left empty,
 * and the next frame loads Scene1.
 */
using System.IO;
using FQStart;
using UnityEngine.StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

[Collection("engine")]
public class InputIDTests : FreshPrefs
{
	[Fact]
	public void EnteredIdAndPasswordShowAndSceneOneLoads()
	{
		Runner r = new Runner(new StringWriter());
		r.EnterID("alice", "secret");
		Assert.Equal("alice", Scenes.inputID.text_ID.text);
		Assert.Equal("secret", Scenes.inputID.text_pass.text);
		Assert.Equal("", Scenes.inputID.inputField_ID.text);
		Assert.Equal("", Scenes.inputID.inputField_pass.text);
		Assert.Contains("LOG Now str_pass is set", Engine.log);
		// Only the "set" or "empty" note may reach the log, never the password itself.
		Assert.DoesNotContain(Engine.log, l => l.Contains("secret"));
		r.Frame();
		Assert.Equal("Scene1", Engine.sceneName);
	}

	[Fact]
	public void EmptyPasswordIsLoggedAsEmpty()
	{
		Runner r = new Runner(new StringWriter());
		r.EnterID("bob", "");
		Assert.Contains("LOG Now str_pass is empty", Engine.log);
		Assert.Equal("", Scenes.inputID.text_pass.text);
	}
}
