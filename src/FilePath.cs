/*
 * Path strings under Prefabs, UI and Mycar kept as constants; ten of the twelve end with a slash
 * so a name can be appended, while enemyBullet and father do not.
 */
using UnityEngine;

public class FilePath  {

	public const string enemy = "Prefabs/Enemy/";
	public const string enemyBullet = "Prefabs/Bullet/Enemy";
	public const string playerBullet = "Prefabs/Bullet/Player/";
	public const string sound = "Prefabs/Sound/";
	public const string effect = "Prefabs/Effect/";
	public const string item = "Prefabs/Item/";
	public const string father = "Prefabs/Father/father";
	public const string skin = "Prefabs/Skin/";
	public const string player = "Prefabs/Player/";
	public const string map = "Prefabs/Map/";
	public const string UI = "UI/";
	public const string colorTexture="Mycar/";
}
