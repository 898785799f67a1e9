/*
 * A LevelSection that builds every block from one prefab at height zero and counts rows, so it can
 * end after length rows unless isInfinite is set.
 */
using UnityEngine;

public class ConstantSection : LevelSection {
	
	[Tooltip("How many rows to generate in this section")]
	public int length = 3;
	[Tooltip("The block prefab to use")]
	public GameObject block;
	[Tooltip("Whether this section should repeat forever (in which case ignore the length parameter)")]
	public bool isInfinite;

	private int rowCount;
	
	public override void StartNewBlockRow(float zPos) {
		rowCount++;
	}
	
	public override GameObject GenerateBlock(float xPos, float zPos) {
		Vector3 location = new Vector3(xPos, 0, zPos);
		GameObject instance = Object.Instantiate(block, location, Quaternion.identity);
		return instance;
	}
	
	public override bool IsCompleted() {
		// For example, with length 3 the section ends once the third StartNewBlockRow call raises
		// rowCount to 3.
		return isInfinite ? false : rowCount >= length;
	}

	public override void Reset() {
		rowCount = 0;
	}

} 
