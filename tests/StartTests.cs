using Xunit;

namespace Tests
{
	public class StartTests
	{
		[Fact]
		public void TheMainMenuShowsWithItsMusicAndTheBanner()
		{
			string output = Play.Run("wait 2", "look");

			Assert.Contains("screens: mainMenu\n", output);
			int look = output.IndexOf("screens:");
			Assert.InRange(output.IndexOf("[sound] Main volume 1"), 0, look);
			Assert.InRange(output.IndexOf("[ad] banner 1 shown"), 0, look);
			Assert.Contains("MusicSource audio clip=Main volume=1 playing", output);
		}

		[Fact]
		public void TheCountdownCountsDownAndHidesItself()
		{
			Play.Run(Play.ToGroupScreen);
			string first = Play.More("tap StartButton", "wait 0.5", "look");
			string second = Play.More("wait 1", "look");
			string third = Play.More("wait 1", "look");
			string after = Play.More("wait 1", "look");

			Assert.Contains("CountDown \"3\"", first);
			Assert.Contains("CountDown \"2\"", second);
			Assert.Contains("CountDown \"1\"", third);
			Assert.Null(Play.Line(after, "CountDown"));
		}
	}
}
