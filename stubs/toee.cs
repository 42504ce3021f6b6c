// Stand-in for the game's executable (the game itself is not rebuilt): it records the command
// line it was started with in toee.log beside it, one line a launch, and exits.
class ToEE
{
	static void Main(string[] args)
	{
		string dir = System.IO.Path.GetDirectoryName(typeof(ToEE).Assembly.Location);
		System.IO.File.AppendAllText(System.IO.Path.Combine(dir, "toee.log"), string.Join(" ", args) + "\n");
	}
}
