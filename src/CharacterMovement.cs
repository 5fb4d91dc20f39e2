using UnityEngine;
public class CharacterMovement : MonoBehaviour {

	public Transform[] Targets;
	private int Count;
	private bool isComplete;
	
	// Use this for initialization
	void Start () {
		Count = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// Keeping the character's own height makes LookAt turn it only around the vertical axis.
		Vector3 normalTargetPosition=new Vector3(Targets[Count].position.x, transform.position.y, Targets[Count].position.z);
		transform.position = Vector3.MoveTowards(transform.position,
			                                     Targets[Count].position, 
			                                     0.5f * Time.deltaTime);
		
		// Lam cho nhan vat luon huong ve phia muc tieu
		transform.LookAt(normalTargetPosition); 
		if (Vector3.Distance(transform.position,
		                     Targets[Count].position) < 0.5f) {
			// isComplete sets the direction, ping-ponging at 0.5 units per second through Targets:
			// forward until the last index, then back to index 0.
			if (Count < Targets.Length && !isComplete) {
				Count += 1;
				if (Count == Targets.Length - 1)
					isComplete = true;
			} else {
				Count -= 1;
				if (Count == 0)
					isComplete = false;
			}
		}
	}
}
