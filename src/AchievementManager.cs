/*
 * Declares a persistent singleton for achievements that adds no members of its own.
 */
using UnityEngine;

public class AchievementManager : CustomUnitySingletonPersistent<AchievementManager> {

}
