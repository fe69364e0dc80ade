using UnityEngine;

/// <summary>
/// Passes when every sheep was knocked (All) or none was (None); a scene with no sheep never
/// passes.
/// </summary>
public class AnimalsAchievement : Achievement {
	
	public ConstraintType constraintType;
	
	bool animalsSetInInspector = false;

	protected new void Start () {
		base.Start();
	}

	protected override bool CheckConstraints()
	{
		
		if(SheepMgr.Inst.allSheep.Length == 0)
			return false;
		
		switch(constraintType)
		{
		case ConstraintType.All:
																					
			for(i = 0; i < SheepMgr.Inst.allSheep.Length;i++) {
				if(!SheepMgr.Inst.allSheep[i].wasMoved)   // Checks if the sheep has not been knocked
					return false;										 // If at least one not, the achievement cannot be done
			}
			
			return true;
			
		case ConstraintType.None:	
			
			for(i = 0; i < SheepMgr.Inst.allSheep.Length;i++) {
				if(SheepMgr.Inst.allSheep[i].wasMoved)   // Checks if the sheep has been knocked
					return false;	                                     // If at least one has been knocked, the achievement cannot be done
			}
			
			return true;
			
		}
		
		
		// Any other constraint type always fails.
		return false;

	}

}
