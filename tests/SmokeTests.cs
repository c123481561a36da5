using UnityEngine;
using Xunit;

public class SmokeTests : Scene
{
	[Fact]
	public void Lobby ()
	{
		Run (@"add lobby Robby_Script
frame
send lobby tooption
send lobby tobgm
frame");
		Assert.True (Find ("lobby.UI_OPTION").activeSelf);
		Assert.Equal ("BTN_OFF", Get<UISprite> ("lobby.BGM_SPRITE").spriteName);
	}
}
