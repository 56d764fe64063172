namespace GTA
{
	/// <summary>
	/// This is the main class were all other file sturctures should use from
	/// </summary>
	public class Main
	{
	}

}
