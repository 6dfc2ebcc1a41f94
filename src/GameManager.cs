/// <summary>
/// The player's choices and the step counters. One instance serves the whole run, across scene
/// loads.
/// </summary>
public class GameManager
{

	public static GameManager Instance = new GameManager ();

	public int selected_dress_shape;
	public int selected_dress_color;
	public int texture_count;
	public int selected_machine;
	public int dotted_count;
	public int color_dotted_count;
	public int button_count;

}
