using UnityEngine;
using UnityEngine.EventSystems;


/// <summary>
/// 小游戏1教学
/// </summary>
public class Game1Teaching : BaseTeaching
{
}
