/// <summary>
/// Dress-up item types and the grid's layout per type; each array has one value per type, indexed by
/// (int)type.
/// </summary>
public class Constants {

	/// <summary>
	/// The names are also PlayerPrefs key prefixes, such as "DRESS3".
	/// </summary>
	public enum DressUpItemType { DRESS, EYES, GLASSES, HAIRS, SHOES }

	public static readonly float[] DRESSUP_ITEM_IMAGE_HEIGHTS = { 300f, 100f, 100f, 200f, 150f };

	public static readonly float[] GRID_SPACING = { 20f, 10f, 10f, 20f, 15f };

	public static readonly float[] GRID_ITEM_LOCK_SCALE = { 1f, 0.5f, 0.5f, 0.8f, 0.7f };
}
