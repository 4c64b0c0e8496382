/*
 * The game's shared state, kept in static fields so that every scene's scripts read and write the
 * same values: music starts on and the bin starts empty.
 */
public class AppController {

	public static bool music = true;
	public static int alreadyRated;
	public static bool taskOpen;
	public static bool chartBoostMainMenu;
	public static bool chartBoostShow;

	/// <summary>
	/// The chosen baby, counting from 1; 0 until one is chosen.
	/// </summary>
	public static int character;

	public static bool emptyBox = true;
	public static bool pickerPick;
	public static bool nikerDestroyed;
	public static int topping;
	public static int sunlast;

	public static bool strethoScope;
	public static bool sunnyPlast;
	public static bool pamper;
	public static bool medicine;
	public static bool picker;
	public static bool injection;
	public static bool tissue;
}
