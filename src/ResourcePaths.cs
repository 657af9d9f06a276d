using UnityEngine;

/// <summary>
/// Paths of the game's resources.
/// </summary>
public static class ResourcePaths
{
	/// <summary>
	/// The path of one of the resources in the folder a_path, chosen at random.
	/// </summary>
	public static string RandomResourceFromPath(string a_path)
	{
		Object[] resources = Resources.LoadAll(a_path);
		return a_path + "/" + resources[Random.Range(0, resources.Length)].name;
	}
}
