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
		example.StandardInput.Write(string.Join("\n", commands) + "\n");
		example.StandardInput.Close();
		string output = example.StandardOutput.ReadToEnd();
		example.WaitForExit();
		return Regex.Split(output, @"(?<=^> .*\n)", RegexOptions.Multiline);
	}

	[Fact]
	public void TheShowroomOpensOnCarZero() {
		string[] frames = Run("x", "prev");
		Assert.StartsWith("Stop GamePlayBGMusic\nPlay MenuBGMusic\n", frames[0]);
		Assert.EndsWith("> car 0 shown car0 | buttons next prev buy select back | coins 20000 chosen 0 | level 0 | scene  | timeScale 1\n", frames[0]);
		Assert.EndsWith("> car 0 shown car0 | buttons next prev buy select back | coins 20000 chosen 0 | level 0 | scene  | timeScale 1\n", frames[1]);
	}
}
