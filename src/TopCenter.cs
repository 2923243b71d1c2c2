/// <summary>
/// Service centre that the home page starts with GetInstance; one instance per run. Nothing in the
/// game asks more of it.
/// </summary>
public class TopCenter {

	static TopCenter instance;

	public static TopCenter GetInstance()
	{
		if (instance == null) {
			instance = new TopCenter();
		}
		return instance;
	}
}
