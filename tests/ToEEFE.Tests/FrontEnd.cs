using System.Diagnostics;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ToEEFE.Tests
{
	/// <summary>
	/// A fresh stand-in game folder (stubs/make-game.sh) with the built front-end started in it under
	/// mono, worked with xdotool as its user does. DISPLAY must name an X display.
	/// </summary>
	sealed class FrontEnd : IDisposable
	{
		public const string MainWindow = "Temple of Elemental Evil Front-End";
		static readonly string Root = FindRoot();
		public readonly string Game = Path.Combine(Path.GetTempPath(), "toeefe-" + Guid.NewGuid().ToString("N"));
		Process program;

		public FrontEnd()
		{
			Run("sh", Path.Combine(Root, "stubs", "make-game.sh"), Game);
		}

		static string FindRoot()
		{
			string dir = AppContext.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "ToEEFE.csproj")))
				dir = Path.GetDirectoryName(dir);
			return dir;
		}

		static string Run(string file, params string[] args)
		{
			var start = new ProcessStartInfo(file) { RedirectStandardOutput = true };
			foreach (string arg in args)
				start.ArgumentList.Add(arg);
			using var process = Process.Start(start);
			string output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			return output;
		}

		public string this[string path] => Path.Combine(Game, path);

		public string Read(string path) => File.ReadAllText(this[path]).Trim();

		public byte[] Bytes(string path, long offset, int count)
		{
			using var file = File.OpenRead(this[path]);
			file.Seek(offset, SeekOrigin.Begin);
			var bytes = new byte[count];
			file.ReadExactly(bytes);
			return bytes;
		}

		/// <summary>An installed module's data file: a copy of modules/ToEE.dat, or another length.</summary>
		public void SampleDat(long length = 290490196)
		{
			using var file = new FileStream(this["modules/Sample.dat"], FileMode.Create);
			file.SetLength(length);
		}

		public void Start()
		{
			program = Process.Start(new ProcessStartInfo("sh", "-c \"exec mono ToEEFE.exe >/dev/null 2>&1\"") { WorkingDirectory = Game });
		}

		public static void Until(Func<bool> condition, string what)
		{
			var clock = Stopwatch.StartNew();
			// A folder that the front-end is moving may be missing for a moment.
			bool Holds() { try { return condition(); } catch (IOException) { return false; } }
			while (!Holds())
			{
				Assert.True(clock.Elapsed.TotalSeconds < 20, "timed out waiting for " + what);
				Thread.Sleep(100);
			}
		}

		static string[] Visible(string name) =>
			Run("xdotool", "search", "--onlyvisible", "--name", "^" + name + "$").Split('\n', StringSplitOptions.RemoveEmptyEntries);

		/// <summary>The visible window (a form, a message box or a control) whose title or text is name.</summary>
		public static string Window(string name)
		{
			string[] found = null;
			Until(() => (found = Visible(name)).Length > 0, "window " + name);
			return found[0];
		}

		public void Click(string name)
		{
			Run("xdotool", "mousemove", "--window", Window(name), "5", "5", "click", "1");
		}

		/// <summary>Clicks the index-th line of the module list (the menu bar puts it 20 px lower).</summary>
		public void Module(int index)
		{
			Run("xdotool", "mousemove", "--window", Window(MainWindow), "20", (252 + 16 * index).ToString(), "click", "1");
		}

		public static string Key(string title, params string[] keys)
		{
			string window = Window(title);
			Thread.Sleep(300);
			Run("xdotool", new[] { "key", "--window", window }.Concat(keys).ToArray());
			return window;
		}

		/// <summary>Answers the box titled title with keys (Return alone by default), then waits for it to close.</summary>
		public static void Answer(string title, params string[] keys)
		{
			string window = Key(title, keys.Length > 0 ? keys : new[] { "Return" });
			Until(() => !Visible(title).Contains(window), title + " to close");
		}

		public void Exited()
		{
			Assert.True(program.WaitForExit(20000), "the front-end did not exit");
		}

		public void Dispose()
		{
			if (program != null && !program.HasExited)
				program.Kill(true);
			Directory.Delete(Game, true);
		}
	}
}
