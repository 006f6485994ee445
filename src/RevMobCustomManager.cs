/*
 * Declares a component deriving from CustomUnitySingletonPersistent with no members of its own.
 */
using UnityEngine;

public class RevMobCustomManager : CustomUnitySingletonPersistent<RevMobCustomManager> {

	
}
