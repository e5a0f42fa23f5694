// Stand-in for the car controller package's camera script: only the target that GamePlayButtons sets.
public class RCCCarCamera : UnityEngine.MonoBehaviour {
	public UnityEngine.Transform playerCar;
}
