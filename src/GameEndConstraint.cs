/*
 * Passes only when the current game has ended positively.
 */
using UnityEngine;

public class GameEndConstraint : Constraint {
	
	public override bool CheckConstraint(){
		constraintPassed = GameMgr.Inst.gameHasPositivelyEnded;	
		return constraintPassed;
	}
}
