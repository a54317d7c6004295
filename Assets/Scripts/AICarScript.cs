/*
 * Drives an AI car with WheelColliders along waypoints, which are the Transforms under pathGroup
 * that Start collects into path. Each Update sets the audio volume from PlayerPrefs and runs the
 * stuck-car respawn check. It then steers toward path[currentPathObj], but only while flag is 0.
 * It applies motor or brake torque only while isControll is set. FixedUpdate runs the raycast
 * sensors: they reset and count flag, and when anything counts they overwrite the steering with an
 * avoidance angle. As a result, GetSteer stays off in the frames after a physics step that saw an
 * obstacle. Move and Sensors both write the rear brake torque, and GetSteer and reSpawn share
 * currentPathObj.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
[AddComponentMenu("CarPhys/AIScripts/AICarScript")]
public class AICarScript : MonoBehaviour {
	public Vector3 centerOfMass;
	public Array path;
	public Transform pathGroup;
	public float maxSteer=15.0f;
	public WheelCollider wheelFL;
	public WheelCollider wheelFR;
	public WheelCollider wheelRL;
	public WheelCollider wheelRR;
	public int currentPathObj;
	public float distFromPath=20;
	public float maxTorque=50;
	public float currentSpeed;
	public float topSpeed=150;
	public float decellarationSpeed=10;
	public bool isBreaking;
	public bool inSector;
	public bool isControll;
	public int[] gearRatio;
	public float SensorLenght=5;
	public float frontSensorPoint=2.4f;
	public float frontSensorSideDist=0.8f;
	public float frontSensorAngle=30;
	public float SideSensorLenght=5;
	public int flag;
	public bool reversing;
	public float reverseCounter;
	public float waitForReverse=2;
	public float reSpawnCounter;
	public float reSpawnWait=3;
	public bool IncreseSpeed;
	public int AI1;
	public int AI2;
	public int AI3;
	IEnumerator Start(){
		GetComponent<Rigidbody>().centerOfMass = centerOfMass;
		GetPath();
		yield return new WaitForSeconds (0);
	}

	public void GetPath () {
		// GetComponentsInChildren also returns pathGroup's own Transform, so path[0] is the group
		// itself and the child waypoints follow it.
		Component[] pathObjs = pathGroup.GetComponentsInChildren(typeof(Transform));
		path = new Array();
		foreach (Transform pathObj in pathObjs) {
			path.Add(pathObj);
		}
	}
	public void Update () {
		GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SoundVol");
		reSpawn();
		if (flag == 0)
			GetSteer();
		if (isControll)
			Move();
	}
	public void FixedUpdate () {
		Sensors();
	}

	public void GetSteer () {
		Transform goalPos = (Transform)path[currentPathObj];
		Vector3 relativePos = transform.InverseTransformPoint(goalPos.position);
		// relativePos.x / magnitude is the sideways share of the direction to the goal. For a goal
		// at local (5, 0, 5) it is 0.707, which gives 10.6° with maxSteer 15. A goal straight
		// ahead or straight behind gives 0.
		float newSteer = maxSteer * (relativePos.x / relativePos.magnitude);
		wheelFL.steerAngle = newSteer;
		wheelFR.steerAngle = newSteer;
		// The index moves on once the goal is within distFromPath and wraps to 0 past the last
		// entry, so the car keeps lapping.
		if (relativePos.magnitude <= distFromPath)
			currentPathObj ++;
		if (currentPathObj >= path.length)
			currentPathObj = 0;
	}
	
	public void Move () {
		// The factor 6 is close to 2π, so radius·rpm·6·60/1000 is roughly the wheel's rim speed in
		// km/h. For example, a radius of 0.4 at 500 rpm gives 72.
		currentSpeed = 6*wheelRL.radius*wheelRL.rpm*60/1000;
		currentSpeed = Mathf.Round(currentSpeed);
		// While inSector is true neither branch runs, so the last torque and brake values stay in
		// place.
		if (currentSpeed <= topSpeed && !inSector)
		{
			if (!reversing)
			{
				wheelRL.motorTorque = maxTorque;
				wheelRR.motorTorque = maxTorque;
			}
			else
			{
				wheelRL.motorTorque = -maxTorque;
				wheelRR.motorTorque = -maxTorque;
			}
			wheelRL.brakeTorque = 0;
			wheelRR.brakeTorque = 0;
		}
		else if (!inSector)
		{
			wheelRL.motorTorque = 0;
			wheelRR.motorTorque = 0;
			wheelRL.brakeTorque = decellarationSpeed;
			wheelRR.brakeTorque = decellarationSpeed;
		}
	}
	public void Sensors(){
// flag is reset on every physics step and counts the sensors that fired. Update reads it to decide
// whether to path-steer.
flag = 0;
		float sensitivity = 0;
		Ray ray = new Ray();
		RaycastHit hit =new RaycastHit();
		// These directions are forward rotated by ±frontSensorAngle about the car's up axis, so
		// with 30 they point 30° to the right and 30° to the left.
		Vector3 frontRightDir = Quaternion.AngleAxis(frontSensorAngle, transform.up) * transform.forward;
		Vector3 frontLeftDir = Quaternion.AngleAxis(-frontSensorAngle, transform.up) * transform.forward;
		
		ray.origin = transform.position;
		ray.origin += transform.forward * frontSensorPoint;
		// The centre ray brakes and counts; the check at the end picks the side to steer.
		if(Physics.Raycast(ray.origin, transform.forward,out hit,SensorLenght ))
		{
			if (hit.transform.tag == "RoadBlock" || hit.transform.tag == "Fences" ){
				flag ++;
				wheelRL.brakeTorque = decellarationSpeed;
				wheelRR.brakeTorque = decellarationSpeed;
				Debug.DrawLine (ray.origin,hit.point,Color.red);
			}
		}
		else
		{
			// With no centre hit, the brakes are released here. This can undo the brake that Move
			// set in the same frame.
			wheelRL.brakeTorque = 0;
			wheelRR.brakeTorque = 0;
		}
		
		// This is the right-hand sensor. Its forward ray ignores the listed tags and steers left
		// by a full unit (negative sensitivity). Only when that ray misses does the angled ray
		// try, adding a half unit.
		ray.origin += transform.right * frontSensorSideDist;
		if(Physics.Raycast(ray.origin, transform.forward,out hit, SensorLenght))
		{
			if (hit.transform.tag != "RoadSector" && hit.transform.tag != "Car" && hit.transform.tag != "RearBrd" && hit.transform.tag != "Untagged"  && hit.transform.tag != "AIBorder" && hit.transform.tag != "AIBorder") {
				flag ++;
				sensitivity-=1;
				Debug.DrawLine (ray.origin,hit.point,Color.white);
			}
		}
		else if (Physics.Raycast(ray.origin, frontRightDir,out hit,SensorLenght ))
		{
			if(hit.transform.tag != "Car") {
				flag ++;
				sensitivity-=0.5f;
				Debug.DrawLine (ray.origin,hit.point,Color.white);
			}
		}
		
		// This is the left-hand sensor, mirroring the right. Its forward ray counts any hit
		// whatever the tag, while its angled ray counts only RoadBlock or Fences. Both push the
		// steering to the right.
		ray.origin = transform.position;
		ray.origin += transform.forward * frontSensorPoint;
		ray.origin -= transform.right * frontSensorSideDist;
		if(Physics.Raycast(ray.origin, transform.forward,out hit ,SensorLenght))
		{
				flag ++;
				sensitivity+=1;
				Debug.DrawLine (ray.origin,hit.point,Color.white);
		}
		else if (Physics.Raycast(ray.origin, frontLeftDir,out hit ,SensorLenght))
		{	
			if (hit.transform.tag == "RoadBlock" || hit.transform.tag == "Fences" ){
				flag ++;
				sensitivity+=0.5f;
				Debug.DrawLine (ray.origin,hit.point,Color.white);
			}
		}
		// The side rays only draw debug lines and do not change flag or sensitivity.
		if (Physics.Raycast(transform.position, transform.right,out hit,SideSensorLenght))
		{
				Debug.DrawLine (transform.position,hit.point,Color.white);
		}
		if (Physics.Raycast(transform.position, -transform.right,out hit,SideSensorLenght))
		{
				Debug.DrawLine (transform.position,hit.point,Color.white);
		}
		
		ray.origin = transform.position;
		ray.origin += transform.forward * frontSensorPoint;
		// When the side sensors cancel out or none fired, the centre hit's surface normal picks
		// the side. A world x of 0.3 gives -1, which steers left. A negative x gives +1, which
		// steers right.
		if (sensitivity == 0){
			if(Physics.Raycast(ray.origin, transform.forward,out hit ,SensorLenght))
			{
				if (hit.transform.tag == "RoadBlock" || hit.transform.tag == "Fences" ){
					if(hit.normal.x >= 0)
						sensitivity = -1;
					else
						sensitivity = 1;
					Debug.DrawLine (ray.origin,hit.point,Color.white);	
				}
			}
		}
		// Avoidance steering runs only when some sensor counted. It replaces the angle that
		// GetSteer set in Update.
		if (flag != 0)
			AvoidSteer(sensitivity);
	}

	public void AvoidSteer (float sensitivity) {
		// The angle is 50 times sensitivity and does not use maxSteer. For example, 0.5 gives 25°
		// and -1 gives -50°.
		wheelFL.steerAngle = 50*sensitivity;
		wheelFR.steerAngle = 50*sensitivity;
	}

	public void reSpawn () {
		// path[0] is pathGroup's own Transform, so the two cases below that use goalPos put the
		// car at the group's position.
		Transform goalPos = (Transform)path[0];
		// Below 2 units/s the roll is zeroed and a timer runs. After reSpawnWait seconds the car
		// jumps back a waypoint. The timer restarts at a respawn and whenever the car is faster.
		if (GetComponent<Rigidbody>().velocity.magnitude < 2){
						Vector3 angles = gameObject.transform.localEulerAngles;
						angles.z = 0;
						gameObject.transform.localEulerAngles = angles;
				reSpawnCounter+= Time.deltaTime;
				if (reSpawnCounter >= reSpawnWait)
				{
					// At index 0 and at index 16 the car goes to path[0], and 16 also resets the
					// index. Any other index sends it to the previous entry.
					if (currentPathObj == 0){
										transform.position = goalPos.position;
									}
					else if (currentPathObj == 16){
						transform.position = goalPos.position;
						currentPathObj = 0;
					}
					else{
						Transform pathPos = (Transform)path[currentPathObj-1];
						transform.position = pathPos.position;
					}
					reSpawnCounter = 0;
				}
		}
		else
			reSpawnCounter = 0;
	}
}
