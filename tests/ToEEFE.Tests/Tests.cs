/*
 * Drives the built front-end end to end through FrontEnd: each test gets a fresh game folder,
 * starts the program, clicks controls and answers boxes by title. It then checks the folder tree,
 * module.ifo, the ini, the game's logged command line and bytes of temple.dll. Waits go through
 * Until or Window, which poll every 100 ms for up to 20 seconds, because a click only sends input.
 * Disposing each FrontEnd kills the program and deletes its folder.
 */
using Xunit;
using static ToEEFE.Tests.FrontEnd;

namespace ToEEFE.Tests
{
	public class StartUp
	{
		/// <summary>
		/// Sorted, so two snapshots of the same folder compare equal whatever order the file system
		/// lists entries in.
		/// </summary>
		static string[] Tree(FrontEnd fe) => Directory.GetFileSystemEntries(fe.Game, "*", SearchOption.AllDirectories).Order().ToArray();

		/// <summary>
		/// At start-up the movies and music should sit under Frontend and be gone from data, which
		/// holds the default module with nothing parked; the Disable button shows the movies are
		/// on.
		/// </summary>
		[Fact]
		public void StartParksMusicAndMoviesAndPutsTheDefaultModuleInData()
		{
			using var fe = new FrontEnd();
			fe.Start();
			Window(MainWindow);
			Assert.Equal(5, Directory.GetFiles(fe["Frontend/movies"], "*.bik").Length);
			Assert.True(File.Exists(fe["Frontend/sound/theme.mp3"]));
			Assert.False(Directory.Exists(fe["data/movies"]) || Directory.Exists(fe["data/sound/music"]));
			Assert.Equal("ToEE", fe.Read("data/module.ifo"));
			Assert.False(Directory.Exists(fe["data.ToEE"]));
			Window("Disable Intro Movies");
		}

		[Fact]
		public void FolderThatIsNotTheGameRootIsRefusedAndLeftAsItWas()
		{
			using var fe = new FrontEnd();
			// Without modules and data the folder is no game root, and the tree after exit must
			// match the snapshot, so nothing was moved.
			Directory.Delete(fe["modules"], true);
			Directory.Delete(fe["data"], true);
			string[] before = Tree(fe);
			fe.Start();
			Answer("Error");
			fe.Exited();
			Assert.Equal(before, Tree(fe));
		}

		[Fact]
		public void DuplicateOfTheModuleInDataIsRefused()
		{
			using var fe = new FrontEnd();
			// A module.ifo naming Sample makes data a second copy of modules/Sample, which must be
			// refused before anything moves.
			File.WriteAllText(fe["data/module.ifo"], "Sample\n");
			string[] before = Tree(fe);
			fe.Start();
			Answer("Duplicate folder detected");
			fe.Exited();
			Assert.Equal(before, Tree(fe));
		}

		[Fact]
		public void ModuleNameWithASpaceIsRefusedWithAWarning()
		{
			using var fe = new FrontEnd();
			// A module name with a space draws only a warning; the main window still opens.
			Directory.CreateDirectory(fe["modules/Bad Name"]);
			fe.Start();
			Answer("Error parsing module");
			Window(MainWindow);
		}

		[Fact]
		public void IncompatibleIniIsRefused()
		{
			using var fe = new FrontEnd();
			// A two-line ini is refused, and after the exit the movies and music are in data.
			File.WriteAllText(fe["TempleFrontend.ini"], "True\nFalse\n");
			fe.Start();
			Answer("Warning");
			fe.Exited();
			Assert.True(File.Exists(fe["data/movies/TroikaLogo.bik"]) && File.Exists(fe["data/sound/music/theme.mp3"]));
		}

		[Fact]
		public void SavedIniBringsBackOptionsPartySizeLevelAndLastModule()
		{
			using var fe = new FrontEnd();
			File.WriteAllText(fe["TempleFrontend.ini"], "True\nTrue\nTrue\nFalse\nFalse\nFalse\nFalse\nFalse\nFalse\n7\n12\nSample\n");
			// A full-length Sample.dat counts as installed, so the launch shows no install prompt.
			fe.SampleDat();
			fe.Start();
			fe.Click("Launch The Temple of Elemental Evil");
			fe.Exited();
			Until(() => File.Exists(fe["toee.log"]), "the game");
			Assert.Equal("-window -nosound -maxlevel:12 -mod:Sample", fe.Read("toee.log"));
			Assert.Equal(new byte[] { 7 }, fe.Bytes("temple.dll", 179183, 1));
			Assert.Equal(new byte[] { 1 }, fe.Bytes("temple.dll", 179279, 1));
		}

		/// <summary>
		/// Only Windowed Mode is ticked, so only the first flag is True; 5 and 10 are the default
		/// party size and level, and the last line names the default module.
		/// </summary>
		[Fact]
		public void SaveSettingsWritesTwelveLines()
		{
			using var fe = new FrontEnd();
			fe.Start();
			fe.Click("Windowed Mode");
			fe.Click("Save Settings");
			Answer("Done");
			Assert.Equal(new[] { "True", "False", "False", "False", "False", "False", "False", "False", "False", "5", "10", "Temple of Elemental Evil" },
				File.ReadAllLines(fe["TempleFrontend.ini"]));
		}

		/// <summary>
		/// Quit undoes the start-up parking: Frontend is gone and the movies and theme are back in
		/// data.
		/// </summary>
		[Fact]
		public void QuitPutsTheParkedFoldersBack()
		{
			using var fe = new FrontEnd();
			fe.Start();
			fe.Click("Quit");
			fe.Exited();
			Assert.False(Directory.Exists(fe["Frontend"]));
			Assert.Equal(5, Directory.GetFiles(fe["data/movies"], "*.bik").Length);
			Assert.True(File.Exists(fe["data/sound/music/theme.mp3"]));
		}
	}

	public class Modules
	{
		[Fact]
		public void ChoosingAModuleSwapsItsDataAndLibraryIn()
		{
			using var fe = new FrontEnd();
			fe.Start();
			fe.Module(1);
			// The click only sends input, so the test polls until the switch shows in module.ifo.
			Until(() => fe.Read("data/module.ifo") == "Sample", "the module's data");
			Assert.Equal("ToEE", fe.Read("data.ToEE/module.ifo"));
			Assert.False(Directory.Exists(fe["data.Sample"]));
			Assert.True(File.Exists(fe["Frontend/sound/sample.mp3"]) && File.Exists(fe["Frontend/movies/sample.bik"]));
			Assert.Equal(new byte[] { 255 }, fe.Bytes("temple.dll", 0, 1));
			Assert.Equal(new byte[] { 0 }, fe.Bytes("temple.dll.ToEE", 0, 1));
		}

		/// <summary>
		/// Switching back reverses the swap and parks Sample's data as data.Sample.
		/// </summary>
		[Fact]
		public void ChoosingTheDefaultModuleAgainBringsBackItsDataAndLibrary()
		{
			using var fe = new FrontEnd();
			fe.Start();
			fe.Module(1);
			Until(() => fe.Read("data/module.ifo") == "Sample", "the module's data");
			fe.Module(0);
			Until(() => fe.Read("data/module.ifo") == "ToEE", "the default data");
			Assert.Equal("Sample", fe.Read("data.Sample/module.ifo"));
			Assert.False(Directory.Exists(fe["data.ToEE"]));
			Assert.Equal(new byte[] { 0 }, fe.Bytes("temple.dll", 0, 1));
		}

		/// <summary>
		/// An existing data.Sample blocks parking; after the error's OK the program exits and data
		/// still holds Sample.
		/// </summary>
		[Fact]
		public void ModuleDataThatCannotBeParkedKeepsItsName()
		{
			using var fe = new FrontEnd();
			fe.Start();
			fe.Module(1);
			Until(() => fe.Read("data/module.ifo") == "Sample", "the module's data");
			Directory.CreateDirectory(fe["data.Sample"]);
			fe.Module(0);
			fe.Click("OK");
			fe.Exited();
			Assert.Equal("Sample", fe.Read("data/module.ifo"));
		}
	}

	public class Launch
	{
		/// <summary>
		/// With every option ticked and Sample not yet installed, launch asks to install; the test
		/// then expects the full-length Sample.dat, patched library bytes, emptied caches, a
		/// rewritten toee.cfg and restored folders.
		/// </summary>
		[Fact]
		public void LaunchInstallsTheModulePatchesCleansAndStartsTheGame()
		{
			using var fe = new FrontEnd();
			fe.Start();
			fe.Module(1);
			// Window names become anchored regular expressions for xdotool, so the parentheses are
			// escaped.
			foreach (string option in new[] { "Windowed Mode", "No Sound", "Max Level:", "Max HP Per Level", "Max HP For NPCs \\(From Levels\\)",
				"Max HP For NPCs \\(From HD\\)", "Show Exact Hit Points For NPCs", "Humble NPCs", "Clean Game Cache On Startup" })
				fe.Click(option);
			fe.Click("Launch The Temple of Elemental Evil");
			Answer("Please confirm installing a new module");
			Answer("Done");
			fe.Exited();
			Until(() => File.Exists(fe["toee.log"]), "the game");
			Assert.Equal("-window -nosound -maxlevel:10 -mod:Sample", fe.Read("toee.log"));
			Assert.Equal(290490196, new FileInfo(fe["modules/Sample.dat"]).Length);
			Assert.Equal(new byte[] { 144, 144, 144, 144, 144 }, fe.Bytes("temple.dll", 471980, 5));
			Assert.Equal(new byte[] { 139, 197, 144, 144, 144 }, fe.Bytes("temple.dll", 522171, 5));
			Assert.Equal(new byte[] { 15, 175, 221, 3, 195 }, fe.Bytes("temple.dll", 522280, 5));
			Assert.Equal(new byte[] { 0 }, fe.Bytes("temple.dll", 1197085, 1));
			Assert.Equal(new byte[] { 184, 0, 0, 0, 0 }, fe.Bytes("temple.dll", 420049, 5));
			Assert.Equal(new byte[] { 184, 0, 0, 0, 0 }, fe.Bytes("temple.dll", 444725, 5));
			Assert.Equal(new byte[] { 0 }, fe.Bytes("temple.dll", 745918, 1));
			Assert.Equal(new byte[] { 13 }, fe.Bytes("temple.dll", 1368011, 1));
			Assert.Equal(new byte[] { 235 }, fe.Bytes("temple.dll", 1368016, 1));
			Assert.Equal(new byte[] { 144, 144, 144, 144, 144 }, fe.Bytes("temple.dll", 529399, 5));
			Assert.Equal(new byte[] { 5 }, fe.Bytes("temple.dll", 179183, 1));
			Assert.Equal(new byte[] { 3 }, fe.Bytes("temple.dll", 179279, 1));
			Assert.Equal(new byte[] { 3 }, fe.Bytes("temple.dll", 721287, 1));
			Assert.Empty(Directory.GetFiles(fe["modules/Sample/maps"]));
			Assert.Empty(Directory.GetFiles(fe["data/scr"], "*.pyc"));
			Assert.Equal("fullscreen=1\nautosave_between_maps=0\nsound=1", fe.Read("toee.cfg"));
			Assert.False(Directory.Exists(fe["Frontend"]));
			Assert.True(File.Exists(fe["data/movies/TroikaLogo.bik"]) && File.Exists(fe["data/sound/music/theme.mp3"]));
		}

		/// <summary>
		/// With nothing ticked the game gets an empty command line, the library keeps its unpatched
		/// bytes, .pyc files stay and toee.cfg holds only the autosave line.
		/// </summary>
		[Fact]
		public void UncheckedOptionsWriteTheOriginalBytesAndNoFlags()
		{
			using var fe = new FrontEnd();
			File.Delete(fe["toee.cfg"]);
			fe.Start();
			fe.Click("Launch The Temple of Elemental Evil");
			fe.Exited();
			Until(() => File.Exists(fe["toee.log"]), "the game");
			Assert.Equal("", fe.Read("toee.log"));
			Assert.Equal(new byte[] { 232, 175, 87, 252, 255 }, fe.Bytes("temple.dll", 471980, 5));
			Assert.Equal(new byte[] { 232, 160, 147, 251, 255 }, fe.Bytes("temple.dll", 522171, 5));
			Assert.Equal(new byte[] { 232, 51, 147, 251, 255 }, fe.Bytes("temple.dll", 522280, 5));
			Assert.Equal(new byte[] { 169 }, fe.Bytes("temple.dll", 1197085, 1));
			Assert.Equal(new byte[] { 232, 138, 74, 252, 255 }, fe.Bytes("temple.dll", 420049, 5));
			Assert.Equal(new byte[] { 232, 38, 234, 251, 255 }, fe.Bytes("temple.dll", 444725, 5));
			Assert.Equal(new byte[] { 20 }, fe.Bytes("temple.dll", 745918, 1));
			Assert.Equal(new byte[] { 169 }, fe.Bytes("temple.dll", 1368011, 1));
			Assert.Equal(new byte[] { 117 }, fe.Bytes("temple.dll", 1368016, 1));
			Assert.Equal(new byte[] { 13, 0, 0, 0, 4 }, fe.Bytes("temple.dll", 529399, 5));
			Assert.True(File.Exists(fe["data/scr/a.pyc"]) && File.Exists(fe["data/scr/co8Util/b.pyc"]));
			Assert.Equal("autosave_between_maps=0", fe.Read("toee.cfg"));
		}

		/// <summary>
		/// Tab then Return picks the second button and declines; the default module returns and
		/// nothing is installed or started.
		/// </summary>
		[Fact]
		public void DecliningTheFirstLaunchInstallsAndStartsNothing()
		{
			using var fe = new FrontEnd();
			fe.Start();
			fe.Module(1);
			fe.Click("Launch The Temple of Elemental Evil");
			Answer("Please confirm installing a new module", "Tab", "Return");
			Until(() => fe.Read("data/module.ifo") == "ToEE", "the default module");
			fe.Click("Quit");
			fe.Exited();
			Assert.False(File.Exists(fe["modules/Sample.dat"]) || File.Exists(fe["toee.log"]));
		}

		/// <summary>
		/// The library is deleted only after the window is up, so the failure comes at launch and
		/// the error's OK ends the program with no game log.
		/// </summary>
		[Fact]
		public void LibraryThatCannotBeOpenedStopsTheLaunch()
		{
			using var fe = new FrontEnd();
			fe.Start();
			Window(MainWindow);
			File.Delete(fe["temple.dll"]);
			fe.Click("Launch The Temple of Elemental Evil");
			fe.Click("OK");
			fe.Exited();
			Assert.False(File.Exists(fe["toee.log"]));
		}
	}

	public class Options
	{
		/// <summary>
		/// Disable renames the five movies to .bik0 and Enable reverses it; with one deleted, a
		/// later disable still renames the last one.
		/// </summary>
		[Fact]
		public void IntroMoviesAreDisabledAndEnabledAgain()
		{
			using var fe = new FrontEnd();
			string[] movies = { "TroikaLogo", "WotCLogo", "Legal", "introcinematic", "AtariLogo" };
			fe.Start();
			fe.Click("Disable Intro Movies");
			Answer("Done");
			Assert.All(movies, m => Assert.True(File.Exists(fe["Frontend/movies/" + m + ".bik0"])));
			fe.Click("Enable Intro Movies");
			Answer("Done");
			Assert.All(movies, m => Assert.True(File.Exists(fe["Frontend/movies/" + m + ".bik"])));
			Window("Disable Intro Movies");
			File.Delete(fe["Frontend/movies/WotCLogo.bik"]);
			fe.Click("Disable Intro Movies");
			Answer("Done");
			Assert.True(File.Exists(fe["Frontend/movies/AtariLogo.bik0"]));
		}

		/// <summary>
		/// Escape cancels and leaves portraits.mes alone; Down moves from the preselected first
		/// pack to the second, and OK copies it over portraits.mes, taking the folder listing's
		/// order as the list's.
		/// </summary>
		[Fact]
		public void ChosenPortraitPackBecomesPortraitsMes()
		{
			using var fe = new FrontEnd();
			string second = Directory.GetFiles(fe["data/art/interface/portraits"], "*.ppf")[1];
			fe.Start();
			fe.Click("Change A Portrait Pack");
			Answer("Portrait Packs", "Escape");
			Assert.Equal("original", fe.Read("data/art/interface/portraits/portraits.mes"));
			fe.Click("Change A Portrait Pack");
			Answer("Portrait Packs", "Down", "Return");
			Answer("Done");
			Assert.Equal(File.ReadAllText(second), File.ReadAllText(fe["data/art/interface/portraits/portraits.mes"]));
		}

		/// <summary>
		/// With no .ppf file a warning shows and portraits.mes is untouched.
		/// </summary>
		[Fact]
		public void WithoutPortraitPacksAWarningShows()
		{
			using var fe = new FrontEnd();
			foreach (string pack in Directory.GetFiles(fe["data/art/interface/portraits"], "*.ppf"))
				File.Delete(pack);
			fe.Start();
			fe.Click("Change A Portrait Pack");
			Answer("No packs available");
			Assert.Equal("original", fe.Read("data/art/interface/portraits/portraits.mes"));
		}

		/// <summary>
		/// Three Up presses move the default 5 to 8, saved at once to the ini's tenth line; the
		/// next launch writes 8, 0 and 0 at the three party-size bytes.
		/// </summary>
		[Fact]
		public void ChosenPartySizeIsSavedAndPatchedAtTheNextLaunch()
		{
			using var fe = new FrontEnd();
			fe.Start();
			fe.Click("Modify Maximum Number Of Players In The Party");
			Answer("Maximum Number Of Players", "Up", "Up", "Up", "Return");
			Answer("Done");
			Assert.Equal("8", File.ReadAllLines(fe["TempleFrontend.ini"])[9]);
			fe.Click("Launch The Temple of Elemental Evil");
			fe.Exited();
			Assert.Equal(new byte[] { 8 }, fe.Bytes("temple.dll", 179183, 1));
			Assert.Equal(new byte[] { 0 }, fe.Bytes("temple.dll", 179279, 1));
			Assert.Equal(new byte[] { 0 }, fe.Bytes("temple.dll", 721287, 1));
		}

		/// <summary>
		/// Escape closes without the OK handler, leaving Helper.OK_TO_UPDATE false, so no ini
		/// exists after Quit.
		/// </summary>
		[Fact]
		public void CancelledPartySizeSavesNothing()
		{
			using var fe = new FrontEnd();
			fe.Start();
			fe.Click("Modify Maximum Number Of Players In The Party");
			Answer("Maximum Number Of Players", "Up", "Escape");
			fe.Click("Quit");
			fe.Exited();
			Assert.False(File.Exists(fe["TempleFrontend.ini"]));
		}

		/// <summary>
		/// F1 opens the about box, the wait finds its heading label by text, and Return presses its
		/// OK.
		/// </summary>
		[Fact]
		public void AboutBoxOpensWithF1AndClosesWithOK()
		{
			using var fe = new FrontEnd();
			fe.Start();
			Key(MainWindow, "F1");
			Window("Toffee Pro");
			Answer("About Toffee Pro");
		}
	}

	public class Deactivate
	{
		/// <summary>
		/// A full-length Sample.dat marks Sample as launched; after confirming, deactivation
		/// deletes it and the default module returns.
		/// </summary>
		[Fact]
		public void DeactivatingALaunchedModuleDeletesItsData()
		{
			using var fe = new FrontEnd();
			fe.SampleDat();
			fe.Start();
			fe.Module(1);
			fe.Click("Deactivate The Module");
			Answer("Please confirm operation");
			Answer("Done");
			Assert.False(File.Exists(fe["modules/Sample.dat"]));
			Until(() => fe.Read("data/module.ifo") == "ToEE", "the default module");
		}

		/// <summary>
		/// Refused in turn are the default module, Sample with no .dat and a 6-byte .dat; for a
		/// full-length one, Tab then Return declines and both .dat files remain.
		/// </summary>
		[Fact]
		public void DefaultNotLaunchedAndCustomModulesAreRefusedAndNoKeepsTheData()
		{
			using var fe = new FrontEnd();
			fe.Start();
			fe.Click("Deactivate The Module");
			Answer("Error");
			fe.Module(1);
			fe.Click("Deactivate The Module");
			Answer("Error");
			fe.SampleDat(6);
			fe.Click("Deactivate The Module");
			Answer("Error");
			fe.SampleDat();
			fe.Click("Deactivate The Module");
			Answer("Please confirm operation", "Tab", "Return");
			fe.Click("Quit");
			fe.Exited();
			Assert.True(File.Exists(fe["modules/Sample.dat"]) && File.Exists(fe["modules/ToEE.dat"]));
		}
	}
}
