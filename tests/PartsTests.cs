/*
 * Tests single scene parts through their components: the 3D button's placement and pressed
 * texture, the logo's sine rock and ratio scale, ShowOnGOEnabled, TouchArea and the network
 * server. Host.mousePosition and Host.mouseButton move and press the cursor directly, between
 * short waits.
 */
using System.Net;
using System.Net.Sockets;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class PartsTests
	{
		[Fact]
		public void Button3DStaysAtItsViewportPointAndShowsPressedWhileTouched()
		{
			Play.Run("wait 1", "tap StartButton", "wait 2", "screen 1024 768", "wait 0.1");
			var button = Play.Get<Button3D>("StartButton");
			var texture = button.GetComponent<Renderer>().material;

			Assert.Equal(HudCamera.current.ViewportToWorldPoint(new Vector3(button.xPos, button.yPos, 9)), button.transform.position);
			Host.mousePosition = HudCamera.current.WorldToScreenPoint(button.transform.position);
			Play.More("wait 0.02");
			Host.mouseButton = true;
			Play.More("wait 0.06");
			// The pressed texture is expected while mouseButton is held, and the plain one after
			// release.
			Assert.Equal("buttonPressed", texture.mainTexture.name);
			Host.mouseButton = false;
			Play.More("wait 0.06");
			Assert.Equal("button", texture.mainTexture.name);
		}

		[Fact]
		public void OscilateRocksTheObjectBySine()
		{
			Play.Run("wait 1");
			var oscilate = Play.Get<Oscilate>("Logo");
			// (expected + 360) % 360 brings a negative angle into the 0 to 360 range of
			// eulerAngles, so -10 degrees becomes 350.
			float expected = oscilate.Amplitude.z * (0.5f - Mathf.Sin(Time.time * oscilate.Speed)) * 2;

			Assert.Equal((expected + 360) % 360, oscilate.transform.rotation.eulerAngles.z, 1);
		}

		[Fact]
		public void ScaleForRatioShrinksOnScreensUpTo16By9()
		{
			// 1920 by 1080 is exactly 16:9 and gives scale 0.9, while the wider 2560 by 1080 gives
			// 1.
			Play.Run("screen 1920 1080", "wait 1");
			Assert.Equal(Vector3.one * 0.9f, Commands.Find("Logo").transform.localScale);
			Play.More("screen 2560 1080", "wait 0.1");
			Assert.Equal(Vector3.one, Commands.Find("Logo").transform.localScale);
		}

		[Fact]
		public void ShowOnGOEnabledShowsOnlyWhileItsTargetIsActive()
		{
			Assert.Null(Play.Line(Play.Run("wait 1", "look"), "StartGlow"));
			Assert.NotNull(Play.Line(Play.More("tap StartButton", "wait 2", "look"), "StartGlow"));
		}

		[Fact]
		public void TouchAreaSeesTheCursorOnlyOnItsActionArea()
		{
			Play.Run(Play.ToMatch);
			var area = Play.Get<TouchArea>("PlayerKeeper");

			// The cursor goes first to the screen point of the keeper's action area, then to that
			// of cameraButton.
			Host.mousePosition = HudCamera.current.WorldToScreenPoint(area.actionArea.transform.position);
			Play.More("wait 0.02");
			Assert.True(area.isCursorIside());
			Host.mousePosition = HudCamera.current.WorldToScreenPoint(Commands.Find("cameraButton").transform.position);
			Play.More("wait 0.02");
			Assert.False(area.isCursorIside());
		}

		[Fact]
		public void TheServerListensForOneConnection()
		{
			Scene.Build();
			Assert.Contains("[network] server on port 20000", Play.Output(() => Server.Instance.init()));

			// After init, a client is expected to connect on loopback to port 20000.
			using var client = new TcpClient();
			client.Connect(IPAddress.Loopback, 20000);
			Assert.True(client.Connected);
		}
	}
}
