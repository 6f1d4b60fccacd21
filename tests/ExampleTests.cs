/*
 * Starts the example as a separate dotnet process and writes every command to its standard input
 * at once. It then reads all of its output and cuts it into frames, one for each command. Each
 * test checks the status line or the drawing and sound lines of chosen frames. Because each test
 * starts a new process, the statics and prefs of one test never carry into another.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Each test runs the example as the README starts it, with its commands on standard input, and reads what
/// it prints.
/// </summary>
public class ExampleTests {

	// Returns what each command's frame printed, up to and including its status line; the first also holds
	// what Start printed.
	static string[] Run(params string[] commands) {
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "Example.dll") {
			WorkingDirectory = AppContext.BaseDirectory,
			RedirectStandardInput = true,
			RedirectStandardOutput = true
		};
		using Process example = Process.Start(start);
		// Closing input makes the host's ReadLine return null, which ends its loop; without this,
		// ReadToEnd would wait forever.
		example.StandardInput.Write(string.Join("\n", commands) + "\n");
		example.StandardInput.Close();
		// Output is read to the end before waiting, so a full output pipe cannot block the child
		// process.
		string output = example.StandardOutput.ReadToEnd();
		example.WaitForExit();
		// The lookbehind splits just after each line that starts with "> ", so each piece ends
		// with its status line. Output that ends in a newline leaves an empty last piece, so
		// Run("x", "prev") returns three strings.
		return Regex.Split(output, @"(?<=^> .*\n)", RegexOptions.Multiline);
	}

	[Fact]
	public void TheShowroomOpensOnCarZero() {
		string[] frames = Run("x", "prev");
		Assert.StartsWith("Stop GamePlayBGMusic\nPlay MenuBGMusic\n", frames[0]);
		// The player starts with 20000 coins before any pref is set.
		Assert.EndsWith("> car 0 shown car0 | buttons next prev buy select back | coins 20000 chosen 0 | level 0 | scene  | timeScale 1\n", frames[0]);
		Assert.EndsWith("> car 0 shown car0 | buttons next prev buy select back | coins 20000 chosen 0 | level 0 | scene  | timeScale 1\n", frames[1]);
	}

	[Fact]
	public void BrowsingShowsEachCarAndItsLock() {
		// Frames 5 and 6 both show car 4, so next on the last car stays there.
		string[] frames = Run("next", "prev", "next", "next", "next", "next", "next");
		Assert.Contains("> car 1 shown car1 locked | buttons next prev buy - back | coins 20000 chosen 0 |", frames[0]);
		Assert.Contains("> car 0 shown car0 | buttons next prev buy select back | coins 20000 chosen 0 |", frames[1]);
		Assert.Contains("> car 4 shown car4 locked |", frames[5]);
		Assert.Contains("> car 4 shown car4 locked |", frames[6]);
	}

	[Fact]
	public void BuyingACarCostsItsPrice() {
		// Buying locked car 3 leaves 20000 coins, then car 2 brings them to 10000 and car 1 to 0.
		string[] frames = Run("next", "next", "next", "buy", "prev", "buy", "prev", "buy");
		Assert.Contains("> car 3 shown car3 locked | buttons next prev buy - back | coins 20000 chosen 0 |", frames[3]);
		Assert.Contains("> car 2 shown car2 | buttons next prev buy select back | coins 10000 chosen 2 |", frames[5]);
		Assert.Contains("> car 1 shown car1 | buttons next prev buy select back | coins 0 chosen 1 |", frames[7]);
	}

	[Fact]
	public void ChoosingAnOwnedCarStartsItsLevel() {
		// Choosing locked car 1 starts nothing; once it is bought, it starts level 2, and later
		// car 2 starts level 3 and car 0 level 1.
		string[] frames = Run("next", "select", "buy", "select", "next", "buy", "select", "prev", "prev", "select");
		Assert.DoesNotContain("GamePlayBGMusic", frames[1]);
		Assert.Contains("| level 0 | scene  |", frames[1]);
		Assert.Contains("Stop MenuBGMusic\nPlay GamePlayBGMusic\n", frames[3]);
		Assert.Contains("| level 2 | scene GamePlayScene |", frames[3]);
		Assert.Contains("| level 3 |", frames[6]);
		Assert.Contains("| level 1 |", frames[9]);
	}

	[Fact]
	public void BackLoadsTheMainMenu() {
		string[] frames = Run("back");
		Assert.Contains("Play ButtonSound\n>", frames[0]);
		Assert.Contains("| scene MainMenu_3D_Scene |", frames[0]);
	}

	[Fact]
	public void EscapeLoadsTheMenuOnAndroidOnly() {
		// Escape does nothing on the Linux player; only after platform Android does escape load
		// MenuScene.
		string[] frames = Run("escape", "platform IPhonePlayer", "platform Android", "escape", "platform LinuxPlayer");
		Assert.Contains("| scene  |", frames[0]);
		Assert.Contains("mobile True", frames[1]);
		Assert.Contains("mobile True", frames[2]);
		Assert.Contains("| scene MenuScene |", frames[3]);
		Assert.Contains("mobile False", frames[4]);
	}

	[Fact]
	public void AButtonLooksPressedWhileTheMouseIsDown() {
		string[] frames = Run("down next", "exit next");
		Assert.Contains("| buttons next-pressed prev ", frames[0]);
		Assert.Contains("| buttons next prev ", frames[1]);
	}

	[Fact]
	public void TheRaceEndPanelShowsTheResult() {
		// Frames 0 and 2 run without a new race, so the panel and the music pause appear only in
		// the frame after a race command. The instruction box appears only when the race ends with
		// complete.
		string[] frames = Run("x", "race 3 7 2 500", "x", "race 3 7 2 500 complete");
		Assert.DoesNotContain("Box", frames[0]);
		Assert.Contains("Box 0,0 1024x768 \nLabel 326,281 500x90 3:07\nLabel 326,431 500x90 2\nLabel 326,581 500x90 500\nButton", frames[1]);
		Assert.Contains("Pause GamePlayBGMusic", frames[1]);
		Assert.Contains("| timeScale 0", frames[1]);
		Assert.DoesNotContain("Pause", frames[2]);
		Assert.Contains("Box 540,400 330x190 GO_Instruction", frames[3]);
	}

	[Fact]
	public void ReplayLoadsTheLoadingScene() {
		// At 1024x768, the click at 100,700 falls on Replay. The button sound plays only after
		// pref IsMusicBtn is 1.
		string[] frames = Run("race 3 7 2 500", "click 100 700", "x", "pref IsMusicBtn 1", "race 3 7 2 500", "click 100 700");
		Assert.Contains("Texture 0,0 1024x768 loading\n> ", frames[1]);
		Assert.Contains("| scene LoadingScene | timeScale 1", frames[1]);
		Assert.DoesNotContain("ButtonSound", frames[1]);
		Assert.StartsWith("Texture 0,0 1024x768 loading\n> ", frames[2]);
		Assert.Contains("Play ButtonSound", frames[5]);
	}

	[Fact]
	public void HomeLoadsTheMainMenu() {
		string[] frames = Run("race 3 7 2 500", "pref IsMusicBtn 1", "click 420 700", "x");
		Assert.Contains("Play ButtonSound", frames[2]);
		Assert.Contains("| scene MainMenu_3D_Scene | timeScale 1", frames[2]);
		Assert.StartsWith("Texture 0,0 1024x768 loading\n> ", frames[3]);
	}

	[Fact]
	public void ThePanelScalesToTheScreen() {
		// At 2048x1536, Replay spans x 140 to 574 and y 1360 to 1470. So the click at 100,700
		// misses it, and the click at 200,1400 hits it.
		string[] frames = Run("screen 2048 1536", "race 3 7 2 500", "click 100 700", "click 200 1400");
		Assert.Contains("Label 654,564 1000x180 3:07", frames[1]);
		Assert.Contains("Button 140,1360 434x110 Replay", frames[1]);
		Assert.Contains("| scene  | timeScale 0", frames[2]);
		Assert.Contains("| scene LoadingScene |", frames[3]);
	}
}
