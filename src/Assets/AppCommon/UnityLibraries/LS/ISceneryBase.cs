namespace com.dornetro.unityLibraries.LS
{
	// A scenery (a screen of the game): set up once, told when it is shown, and run every frame while it shows.
	public interface ISceneryBase
	{
		void Initialize ();

		void OnChangeScenery ();

		void Loop ();
	}
}
