/*
 * Derives from ALRORIOSingleton and adds no members of its own.
 */
using UnityEngine;

public class LevelController : ALRORIOSingleton<LevelController> {}
