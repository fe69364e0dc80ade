/*
 * Drives a physics cart from keyboard, gamepad and touch input through Unity's Update, FixedUpdate
 * and LateUpdate. Update samples input into the public button flags while play is active, and adds
 * a scaled gravity force in every game state. FixedUpdate refreshes the grounded-wheel count,
 * travel direction and speed first, then applies braking, pushing, speed limiting and automatic
 * alignment to gravity, depending on whether any wheel touches the track. LateUpdate handles
 * jumps, tilt rotation and the turbo-start window. Respawn and lock methods toggle the rigidbody
 * and the wheels, and often restore state later through Invoke or coroutines.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CartController : MonoBehaviour {
/// <summary>
/// Base speed cap. Awake copies it into actualMaxVel, which is the value the code actually reads.
/// </summary>
float rcMaxVel = 90.000f;
public float brakePower = 2700.000f;
float inAirBrakePower = 4000.000f;
public GameObject cartTree;
public float fastRotationFac = 100.000f;
public float slowRotationFac = 100.000f;
public float minForceToShakeCamera = 20.000f;
public Vector3 massCenter;
public bool canRotate = true;
public bool autoRotate = true;
public bool canPush = true;
float pushPower = 1500.000f;
float powerPushPower = 3500.000f;
float turboStartDuration = 0.800f;
float inAirPushPower = 3500.000f;
public float jumpPower = 65.000f;
public float crashTimeRate = 0.100f;
public bool canJump = true;
public int totalLives = 5;
/// <summary>
/// Speed cap read by LimitVelocity and PushInAir.
/// </summary>
float actualMaxVel;
float actualVel;
/// <summary>
/// Working push strength: pushPower normally, and powerPushPower while a turbo start is active.
/// </summary>
float actualPushPower;
public float jumpBeganTime;
float shakeMagnitude = 2.000f;
float rotationMagnitude = 0.300f;
float landingAidDelay = 0.100f;
float landingAidBaseForce = 800.000f;
float minJumpElapsed = 0.200f;
float brakeTimeGap = 0.100f;
public float maxContinuosJumpTime = 0.600f;
public float continuosJumpPower = 0.100f;
float jumpRate = 0.100f;
float jumpGMultp = 1.000f;
public WheelController[] wheelCtrls;
public CameraScrolling sideCamera;
float autoBrakeFac = 0.200f;
float gravityAidForce = 400.000f;
public float gravityAidDelayTime = 0.500f;
float turboStartMaxTimeGap = 0.190f;
public AudioSource turboStartSnd;
public AudioSource jumpSnd;
float minDistToTrack = 1.250f;
float baseDistToTrack = 1.620f;
float respawnDelayTime = 1.500f;
float minDropTime = 0.300f;
float slowMotionDuration = 0.300f;
float dropTimeScale = 1.000f;
int i;
/// <summary>
/// Hides the inherited transform property. Awake fills it from base.transform, so other scripts
/// that read cartCtrl.transform get this cached reference.
/// </summary>
[HideInInspector()]
public Transform transform;
[HideInInspector()]
public Rigidbody rigidbody;
public int wheelsGrounded;
float x;
float y;
float z;
Vector3 newRot;
float yAccel;
/// <summary>
/// Stamped in LateUpdate on every grounded frame. FixedUpdate measures the gravity-aid delay from
/// it.
/// </summary>
float wasGroundedTime;
Quaternion rot;
float actualRotationFac;
float landingAidForce;
bool cartOnHead;
/// <summary>
/// Push stays blocked until brakeTimeGap has passed since this time.
/// </summary>
public float lastBrakeTime;
Vector3 jumpDir;
Vector3 temp;
/// <summary>
/// For 0.05 s after this time, FixedUpdate skips push and brake and LateUpdate skips its logic.
/// </summary>
float setForceTime;
public bool isMovingForward;
public bool isMovingBackward;
float tmp;
Vector3 vTemp;
bool brakeOnGameEndStopped;
bool putOnWheels;
bool wheelsRemoved;
Vector3 velToReach;
Vector3 downVel;
float vel;
float speed;
bool turboStartExecuted;
/// <summary>
/// Time of the last push press. The turbo-start window is checked against it.
/// </summary>
float buttonDownTimeForTurbo;
bool waitForActivateTurbo;
float timeOnFly;
float timeOnFlyTmp;
float trackDistance;
float trackDistanceTmp;
float maxDegreesDelta;
public bool canReadButtons = false;
public bool isPushBackButton;
public bool isPushForwButton;
public bool isJumpButtonDown;
public bool isBrakeButton;
public bool isButtonDownForTurbo;
public int pushBackCnt;
public int pushForwCnt;
bool startGameForRespawn;
[HideInInspector()]
public bool cartRespawned;
Vector3 respawnVelocity;
float dropTime;
float dropStepMult;
/// <summary>
/// Fills the cached transform and rigidbody before any other callback and seeds the working speed
/// cap and push power.
/// </summary>
void Awake () {
	transform = base.transform;
	rigidbody = base.rigidbody;
	actualMaxVel = rcMaxVel;
	actualPushPower = pushPower;
}

void Start () {
	GameMgr.Inst.sfxMgr.RegisterSource(jumpSnd);
	GameMgr.Inst.sfxMgr.RegisterSource(turboStartSnd);
	// On iPad, air rotation doubles from its default of 100 to 200.
	if (GameMgr.Inst.GetDeviceGeneration() == GameMgr.iDevice.iPad) {
		fastRotationFac = 200.000f;
	shakeMagnitude = 2.000f;
	}
}

/// <summary>
/// Prepares the cart for a run. It enables button reading, which Update requires, frees the
/// rigidbody constraints, and clears the end-of-game, turbo and speed state.
/// </summary>
public void Init () {
	canReadButtons = true;
	rigidbody.interpolation = RigidbodyInterpolation.Interpolate;
	UnlockCart();
	GameMgr.Inst.charsMgr.Show();
	HUDTouchCtrlMgr instantiatedTouchCtrl = FindObjectOfType(typeof(HUDTouchCtrlMgr)) as HUDTouchCtrlMgr;
	if(instantiatedTouchCtrl) {
		HUDTouchCtrlMgr.Inst.pushForw.touchBeganFrame = 0;
	HUDTouchCtrlMgr.Inst.pushBack.touchBeganFrame = 0;
	}
	SetMassCenter(massCenter);
	brakeOnGameEndStopped = false;
	putOnWheels = false;
	wheelsRemoved = false;
	rigidbody.drag = 0.000f;
	actualVel = 0.000f;
	turboStartExecuted = false;
	// The field is negated in place, so each call on an upward-gravity track toggles its sign.
	if (TrackMgr.Inst && TrackMgr.Inst.gravityType == GravityType.up) {
		inAirPushPower = -inAirPushPower;
	}
	// Every wheel controller is reinitialised as well.
	for (int i = 0; i < wheelCtrls.Length; i++) {
		wheelCtrls[i].Init();
	}
}

public float GetActualVel () {
	return actualVel;
}

/// <summary>
/// Display speed is velocity magnitude times 2.4. For example, 10 units/s reports 24.
/// </summary>
public float GetActualSpeed () {
	return actualVel*2.400f;
}

public float GetMaxVel () {
	return actualMaxVel;
}

/// <summary>
/// Element 0 of wheelCtrls is treated as the back wheel.
/// </summary>
bool BackWheelGrounded () {
	return wheelCtrls[0].IsGrounded();
}

public void SetAutoRotate (bool status) {
	autoRotate = status;
}

public void SetCanRotate (bool status) {
	rigidbody.angularVelocity = Vector3.zero;
	canRotate = status;
}

public void SetMassCenter (Vector3 newCenter) {
	rigidbody.centerOfMass = newCenter;
}

/// <summary>
/// Recounted every physics step. Other code compares this count with 2 as fully grounded and 0 as
/// airborne.
/// </summary>
public void SetWheelsGrounded () {
	wheelsGrounded = 0;
	for(int i = 0; i < wheelCtrls.Length; i++){
		if(wheelCtrls[i].IsGrounded()){
			wheelsGrounded++;
		}
	}
}

/// <summary>
/// Tilt steering, used only when autoRotate is off.
/// </summary>
void RotateCart (float rotationFac) {
	if (canRotate) {
		// When fully airborne, spin is cleared so that only the device tilt below turns the cart.
		if(wheelsGrounded == 0){
			rigidbody.angularVelocity = Vector3.zero;
		}
		// With one wheel down and more than landingAidDelay after the last jump, a torque swings
		// the cart toward the track. Its strength grows with speed: at actualVel 20 it is 820 per
		// second. The sign flips when the back wheel is the one grounded.
		if(wheelsGrounded == 1 && Time.time - jumpBeganTime > landingAidDelay){
			landingAidForce = landingAidBaseForce + actualVel;
			if(BackWheelGrounded())
				landingAidForce = -landingAidForce;
			rigidbody.AddTorque(new Vector3(0,0,landingAidForce * Time.deltaTime), ForceMode.Acceleration);
		}
		if (wheelsGrounded < 2) {
			if (cartOnHead) {
				// Shaking the device past a squared acceleration of 2 while upside down starts
				// righting the cart.
				if (Input.acceleration.sqrMagnitude > shakeMagnitude) {
					ActivatePutOnWheels();
				}
			}
			if (!putOnWheels) {
				// Tilt is clamped to ±0.3. With factor 100 and full tilt, the target is 30 degrees
				// from the current z. A lerp with t = deltaTime*5 covers about 2.5 degrees per
				// frame at 60 fps.
				yAccel = Mathf.Clamp(Input.acceleration.x, -rotationMagnitude, rotationMagnitude);
				actualRotationFac = -rotationFac;
				if (GameMgr.Inst.inAirRotationIsInverted) {
					actualRotationFac = -actualRotationFac;
				}
				z = Mathf.LerpAngle(transform.rotation.eulerAngles.z, transform.rotation.eulerAngles.z + yAccel * actualRotationFac, Time.deltaTime * 5.000f);
				rigidbody.MoveRotation(Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, z));
			}
		}
	}
}

public void SetCartOnHead (bool activate) {
	cartOnHead = activate;
}

/// <summary>
/// Ignored for minJumpElapsed (0.2 s) after a jump. At speed 1 or less with both wheels down, the
/// cart is stopped outright and lastBrakeTime is stamped, which also holds off Push. Otherwise the
/// force opposes the direction of travel and scales with the grounded wheel count, so two wheels
/// brake twice as hard as one.
/// </summary>
void Brake () {
	if (isBrakeButton && Time.time - jumpBeganTime > minJumpElapsed) {
		if (actualVel <= 1.000f && wheelsGrounded == 2) {
			rigidbody.velocity = Vector3.zero;
			lastBrakeTime = Time.time;
		} else if (isMovingForward) {
			rigidbody.AddForce(transform.TransformDirection(Vector3.left)*brakePower*wheelsGrounded*Time.deltaTime, ForceMode.Acceleration);
		} else if (isMovingBackward) {
			rigidbody.AddForce(transform.TransformDirection(Vector3.right)*brakePower*wheelsGrounded*Time.deltaTime, ForceMode.Acceleration);
		}
	}
}

/// <summary>
/// In the air, braking works only inside a gravity zone and acts against the current velocity
/// direction.
/// </summary>
void InAirBrake () {
	if (isBrakeButton && (Time.time - jumpBeganTime > minJumpElapsed)) {
		if (GameMgr.Inst.gravityMgr.isInGravityZone) {
			rigidbody.AddForce(rigidbody.velocity.normalized * -inAirBrakePower * Time.deltaTime, ForceMode.Acceleration);
		}
	}
}

/// <summary>
/// Pushing stops while braking and for brakeTimeGap (0.1 s) after a brake. Local right is forward
/// and local left is backward.
/// </summary>
void Push () {
	if (canPush && !isBrakeButton && Time.time - lastBrakeTime > brakeTimeGap) {
		if (isPushForwButton) {
			rigidbody.AddForce(transform.TransformDirection(Vector3.right)*actualPushPower*Time.deltaTime, ForceMode.Acceleration);
		}
		if (isPushBackButton) {
			rigidbody.AddForce(transform.TransformDirection(Vector3.left)*actualPushPower*Time.deltaTime, ForceMode.Acceleration);
		}
	}
}

/// <summary>
/// Rate-limited by jumpRate.
/// </summary>
void Jump () {
	if (canJump) {
		if (isJumpButtonDown && Time.time - jumpBeganTime > jumpRate) {
			jumpDir = GameMgr.Inst.gravityMgr.actualGravity.TransformDirection(Vector3.up);
			jumpSnd.Play();
			// The velocity component along the jump axis is removed before the impulse. Each jump
			// therefore starts from zero speed on that axis and is not weakened by a fall.
			rigidbody.velocity = rigidbody.velocity - Vector3.Project(rigidbody.velocity, jumpDir);
			rigidbody.AddForce(jumpDir*jumpPower*jumpGMultp, ForceMode.Impulse);
			// Stamping setForceTime pauses push and brake for 0.05 s after the jump.
			setForceTime = Time.time;
			jumpBeganTime = Time.time;
		}
	} else {
		ContinuosJump();
	}
}

/// <summary>
/// Adds lift until maxContinuosJumpTime has passed since the jump began.
/// </summary>
void ContinuosJump () {
	if (Time.time - jumpBeganTime < maxContinuosJumpTime) {
		rigidbody.AddForce(jumpDir*continuosJumpPower*jumpGMultp, ForceMode.Acceleration);
	}
}

/// <summary>
/// Acts only when no wheel is down and the cart is not upside down. The speed check looks at world
/// x speed only. Directions come from the gravity frame, and ForceMode.Force makes the effect
/// depend on mass.
/// </summary>
void PushInAir () {
	if (wheelsGrounded == 0) {
		if (!cartOnHead) {
			if (Mathf.Abs(rigidbody.velocity.x) < actualMaxVel) {
				if (isPushBackButton) {
					rigidbody.AddForce(GameMgr.Inst.gravityMgr.actualGravity.TransformDirection(Vector3.left)*inAirPushPower*Time.deltaTime, ForceMode.Force);
				}
				if (isPushForwButton) {
					rigidbody.AddForce(GameMgr.Inst.gravityMgr.actualGravity.TransformDirection(Vector3.right)*inAirPushPower*Time.deltaTime, ForceMode.Force);
				}
			}
		}
	}
}

public void SetGravityMult (float inJumpGMultp) {
	jumpGMultp = inJumpGMultp;
}

/// <summary>
/// Replaces the current motion with an impulse. Stamping both times pauses push and brake for 0.05
/// s, and push for brakeTimeGap.
/// </summary>
public void SetForce (Vector3 repulseVector) {
	rigidbody.velocity = Vector3.zero;
	rigidbody.AddForce(repulseVector, ForceMode.Impulse);
	setForceTime = Time.time;
	lastBrakeTime = Time.time;
}

/// <summary>
/// Direction comes from the first grounded wheel's rpm, with a ±0.0001 dead zone. If no wheel is
/// grounded, both flags end up false.
/// </summary>
void SetDirection () {
	for(int i = 0; i < wheelCtrls.Length; i++){
		if(wheelCtrls[i].IsGrounded()){
			if(wheelCtrls[i].GetActualRpm() < -0.0001){
				isMovingBackward = true;
				isMovingForward = false;
			} else if(wheelCtrls[i].GetActualRpm() > 0.0001){
				isMovingBackward = false;
				isMovingForward = true;
			} else {
				isMovingBackward = false;
				isMovingForward = false;
			}
			break;
		} else {
			isMovingBackward = false;
			isMovingForward = false;
		}
	}
}

public void SetActualVelocity () {
	actualVel = rigidbody.velocity.magnitude;
}

public void ActivatePutOnWheels () {
	putOnWheels = true;
}

/// <summary>
/// Rotates z toward the gravity frame's z at a lerp factor of deltaTime*7 and zeroes x and y. It
/// stops once within 5 degrees.
/// </summary>
void DoPutOnWheels () {
	if (putOnWheels) {
		if (Mathf.Abs(Mathf.DeltaAngle(transform.rotation.eulerAngles.z, GameMgr.Inst.gravityMgr.actualGravity.rotation.eulerAngles.z))>5.000f) {
			transform.rotation = Quaternion.Euler(0.000f, 0.000f, Mathf.LerpAngle(transform.rotation.eulerAngles.z, GameMgr.Inst.gravityMgr.actualGravity.rotation.eulerAngles.z, Time.deltaTime*7.000f));
		} else {
			putOnWheels = false;
		}
	}
}

/// <summary>
/// Drag is 3 inside a gravity zone. When squared speed drops below 0.3 (about 0.55 units/s) with a
/// wheel down, the cart counts as stopped and LockCart runs 0.3 s later. After that, velocity is
/// zeroed once, guarded by wheelsRemoved.
/// </summary>
void BrakeOnGameEnd () {
	if (!rigidbody.isKinematic) {
		if (!brakeOnGameEndStopped) {
			if (cartOnHead || wheelsGrounded > 0) {
				ActivatePutOnWheels();
				DoPutOnWheels();
			}
			if (GameMgr.Inst.gravityMgr.isInGravityZone) {
				rigidbody.drag = 3.000f;
			} else {
				rigidbody.drag = 0.000f;
			}
			if (rigidbody.velocity.sqrMagnitude < 0.300f && wheelsGrounded > 0) {
				brakeOnGameEndStopped = true;
				Invoke("LockCart", 0.300f);
			}
		} else {
			if (!wheelsRemoved) {
				rigidbody.velocity = Vector3.zero;
				wheelsRemoved = true;
			}
		}
	}
}

/// <summary>
/// Blends velocity toward its component along gravity-down, bleeding off sideways speed while no
/// push button is held. At a 0.02 s step, t is 0.004 per step.
/// </summary>
void AutoBrake () {
	if (!isPushBackButton && !isPushForwButton && (Time.time - jumpBeganTime > jumpRate)) {
		downVel = GravityMgr.gravityDownDirection;
			rigidbody.velocity = Vector3.Lerp(rigidbody.velocity, Vector3.Project(rigidbody.velocity, downVel), Time.deltaTime*autoBrakeFac);
	}
}

void AutoBrakeInAir () {
	if (!isPushBackButton && !isPushForwButton) {
		downVel = GravityMgr.gravityDownDirection;
			rigidbody.velocity = Vector3.Lerp(rigidbody.velocity, Vector3.Project(rigidbody.velocity, downVel), Time.deltaTime*autoBrakeFac);
	}
}

/// <summary>
/// Rescales velocity to the cap. For example, speed 100 with cap 90 scales velocity by 0.9. This
/// branch needs actualVel at or above a positive cap, so the division never hits zero.
/// </summary>
void LimitVelocity () {
	if (actualVel >= actualMaxVel && Time.time - jumpBeganTime > jumpRate) {
		rigidbody.velocity = (rigidbody.velocity/actualVel)*Mathf.Min(actualVel,actualMaxVel);
	}
}

void TurboStart () {
	if (!turboStartExecuted && TurboStartIsValid(GameMgr.Inst.startGameTime, buttonDownTimeForTurbo, turboStartMaxTimeGap)) {
		ExecuteTurboStart();
	}
}

/// <summary>
/// The window is inclusive. With a start at 10.0 s and a gap of 0.19, presses from 9.81 to 10.19
/// qualify.
/// </summary>
bool TurboStartIsValid (float startTime, float pushTime, float timeGap) {
	if (pushTime <= startTime + timeGap && pushTime >= startTime - timeGap) {
		return true;
	}
	return false;
}

/// <summary>
/// Raises push power for turboStartDuration (0.8 s). The Invoke undoes this afterwards.
/// </summary>
void ExecuteTurboStart () {
	turboStartExecuted = true;
	actualPushPower = powerPushPower;
	GameMgr.Inst.charsMgr.StartTurbo();
	turboStartSnd.Play();
	Invoke("StopTurboStart", turboStartDuration);
}

/// <summary>
/// Clearing the press time keeps the same press from retriggering the turbo on later grounded
/// frames.
/// </summary>
void StopTurboStart () {
	GameMgr.Inst.charsMgr.StopTurbo();
	actualPushPower = pushPower;
	turboStartExecuted = false;
	buttonDownTimeForTurbo = 0.000f;
}

public void ActivateTurbo () {
	StartCoroutine(DoActivateTurbo());
}

/// <summary>
/// Arms the turbo after 0.2 s. FixedUpdate then fires it on the first step at speed 10 or below.
/// </summary>
public IEnumerator DoActivateTurbo () {
	yield return new WaitForSeconds(0.200f);
	waitForActivateTurbo = true;
}

void ExecuteTurboStartOnVelocityZero () {
	if (GetActualVel() <= 10.000f) {
		waitForActivateTurbo = false;
		ExecuteTurboStart();
	}
}

/// <summary>
/// Merges keyboard, gamepad and touch input. Brake is both push buttons held together, or the O
/// button. The non-short-circuit &amp; and | evaluate every call. The out counts keep the last
/// values written.
/// </summary>
void ReadButtons () {
	isPushBackButton = Input.GetButton("Left_Button");
	isPushForwButton = Input.GetButton("Right_Button");
	isJumpButtonDown = Input.GetKeyDown(KeyCode.Space);
	isBrakeButton = (Input.GetButton("Left_Button") & Input.GetButton("Right_Button"));
	isButtonDownForTurbo = (Input.GetButtonDown("Left_Button") | Input.GetButtonDown("Right_Button"));
	isPushBackButton |= (HUDTouchCtrlMgr.Inst.pushBack.GetButton(out pushBackCnt));
	isPushForwButton |= (HUDTouchCtrlMgr.Inst.pushForw.GetButton(out pushForwCnt));
	isJumpButtonDown |= (HUDTouchCtrlMgr.Inst.jump.GetButtonDown());
	isBrakeButton |= ((HUDTouchCtrlMgr.Inst.pushBack.GetButton(out pushBackCnt)) & (HUDTouchCtrlMgr.Inst.pushForw.GetButton(out pushForwCnt)));
	isButtonDownForTurbo |= (HUDTouchCtrlMgr.Inst.pushBack.GetButtonDown() | HUDTouchCtrlMgr.Inst.pushForw.GetButtonDown());
	isJumpButtonDown |= (Input.GetButtonDown("X_Button"));
	isBrakeButton |= (Input.GetButton("O_Button"));
	if (isButtonDownForTurbo)
		buttonDownTimeForTurbo = Time.time;
}

public void ResetFlyTime () {
	timeOnFly = 0.000f;
}

/// <summary>
/// Read-and-reset: a second call in a row returns 0.
/// </summary>
public float GetFlyTime () {
	timeOnFlyTmp = timeOnFly;
	ResetFlyTime();
	return timeOnFlyTmp;
}

void IncrementFlyTime () {
	timeOnFly += Time.deltaTime;
}

public void ResetTrackDistance () {
	trackDistance = 0.000f;
}

/// <summary>
/// Read-and-reset, like GetFlyTime.
/// </summary>
public float GetTrackDistance () {
	trackDistanceTmp = trackDistance;
	ResetTrackDistance();
	return trackDistanceTmp;
}

/// <summary>
/// Distance accrues from speed magnitude, and FixedUpdate calls this only while a wheel is
/// grounded.
/// </summary>
void IncrementTrackDistance () {
	trackDistance += actualVel*Time.deltaTime;
}

void Update () {
	if (GameMgr.Inst.ActualGameStatus == GameStatus.Playing && canReadButtons == true) {
		canReadButtons = true;
		ReadButtons();
	}
	// Runs in every game state, whether or not buttons are read, scaled by deltaTime, timeScale
	// and 50.
	rigidbody.AddForce(CommonStuff.mainGravity * Time.deltaTime * Time.timeScale * 50.000f, ForceMode.Acceleration);
}

/// <summary>
/// Blocks button reading until the end of the current frame.
/// </summary>
public IEnumerator HinibitReadButtons () {
	canReadButtons = false;
	yield return new WaitForEndOfFrame();
	canReadButtons = true;
}

/// <summary>
/// Order matters here. The repositioning, grounded count, direction and speed are refreshed before
/// the steps that read them.
/// </summary>
void FixedUpdate () {
	if (GameMgr.Inst.ActualGameStatus == GameStatus.Playing) {
		CartReposOnTrack();
		SetWheelsGrounded();
		SetDirection();
		SetActualVelocity();
		GameMgr.Inst.charsMgr.UpdateParticles();
		if (wheelsGrounded == 0) {
			if (!cartOnHead) {
				IncrementFlyTime();
			}
			// Extra gravity starts once the cart has been airborne for gravityAidDelayTime since
			// it was last grounded.
			if (Time.time - wasGroundedTime >= gravityAidDelayTime) {
				rigidbody.AddForce(CommonStuff.mainGravity.normalized * gravityAidForce * Time.deltaTime, ForceMode.Acceleration);
			}
		} else {
			IncrementTrackDistance();
		}
		LimitVelocity();
		if (waitForActivateTurbo) {
			ExecuteTurboStartOnVelocityZero();
		}
		if (!autoRotate && putOnWheels && GameMgr.Inst.gravityMgr.isInGravityZone) {
			DoPutOnWheels();
		}
		if (Time.time - setForceTime>0.050f) {
			if (wheelsGrounded > 0) {
				AutoBrake();
				Brake();
				Push();
			} else {
				AutoBrakeInAir();
				InAirBrake();
				PushInAir();
			}
		}
	} else if (GameMgr.Inst.ActualGameStatus == GameStatus.Ending) {
		SetWheelsGrounded();
		BrakeOnGameEnd();
		GameMgr.Inst.charsMgr.StopTurbo();
		SetActualVelocity();
		GameMgr.Inst.charsMgr.UpdateParticles();
	} else if (GameMgr.Inst.ActualGameStatus == GameStatus.Ended) {
		SetWheelsGrounded();
		BrakeOnGameEnd();
	}
	if (autoRotate) {
		if (GameMgr.Inst.ActualGameStatus == GameStatus.Playing || GameMgr.Inst.ActualGameStatus == GameStatus.Ending) {
			if (GameMgr.Inst.gravityMgr.isInGravityZone && wheelsGrounded < 2) {
				// Alignment speed shrinks with distance to the track. At distance 6 it is 15
				// degrees per step, and at 21 or more it is 1.
				maxDegreesDelta = 21.000f - GameMgr.Inst.gravityMgr.distToTrack;
				if (maxDegreesDelta <= 0.000f) {
					maxDegreesDelta = 1.000f;
				}
				rigidbody.rotation = Quaternion.RotateTowards(rigidbody.rotation, GameMgr.Inst.gravityMgr.actualGravity.rotation, maxDegreesDelta);
			}
		}
	}
}

void LateUpdate () {
	// Grounded frames re-enable jumping, record wasGroundedTime and check for a turbo start.
	if (GameMgr.Inst.ActualGameStatus == GameStatus.Playing && Time.time - setForceTime > 0.050f) {
		if (wheelsGrounded > 0) {
			canJump = true;
			if (!autoRotate) {
				RotateCart(slowRotationFac);
			}
			wasGroundedTime = Time.time;
			TurboStart();
		} else {
			if (!autoRotate) {
				RotateCart(fastRotationFac);
			}
		}
		Jump();
	}
}

/// <summary>
/// Reads the wheel count from the previous step, because it runs before SetWheelsGrounded. When
/// closer than 1.25, the cart is lifted along gravity-up to 1.62. For example, at distance 1.0 it
/// moves 0.62.
/// </summary>
void CartReposOnTrack () {
	if (GameMgr.Inst.ActualGameStatus == GameStatus.Playing && wheelsGrounded > 0) {
		if (GameMgr.Inst.gravityMgr.distToTrack < minDistToTrack) {
			transform.position = transform.position + GameMgr.Inst.gravityMgr.actualGravity.TransformDirection(Vector3.up) * (baseDistToTrack - GameMgr.Inst.gravityMgr.distToTrack);
		}
	}
}

/// <summary>
/// Moves the cart to the spawn point and disables this component, which stops its Update callbacks.
/// A negative delay falls back to respawnDelayTime (1.5 s).
/// </summary>
public void RespawnCart (SpawnPoint spawnPoint, bool startGame, bool activateCart, float delay) {
	startGameForRespawn = startGame;
	waitForActivateTurbo = false;
	StartCoroutine(SetKinematic());
	if (startGame) {
		sideCamera.transform.position = spawnPoint.transform.position + Vector3.back*7.000f;
	} else {
		sideCamera.SetSlowLookAt(true);
	}
	transform.position = spawnPoint.transform.position;
	transform.rotation = spawnPoint.transform.rotation;
	LockWheels(true);
	this.enabled = false;
	if (activateCart) {
		if (delay < 0) {
			Invoke("ReactivateCart", respawnDelayTime);
		} else {
			Invoke("ReactivateCart", delay);
		}
	}
}

/// <summary>
/// One physics step later it clears kinematic and zeroes velocity, and ReallySetKin turns kinematic
/// back on a step after that. The cart stays frozen until reactivation.
/// </summary>
IEnumerator SetKinematic () {
	yield return new WaitForFixedUpdate();
	StartCoroutine(ReallySetKin());
	rigidbody.isKinematic = false;
	rigidbody.velocity = Vector3.zero;
}

IEnumerator ReallySetKin () {
	yield return new WaitForFixedUpdate();
	rigidbody.isKinematic = true;
}

/// <summary>
/// Restores physics and input. cartRespawned stays true for 0.3 s.
/// </summary>
public void ReactivateCart () {
	if (GameMgr.Inst.ActualGameStatus == GameStatus.Playing) {
		if (!startGameForRespawn) {
			GameMgr.Inst.readyGoGUI.ShowGo(false);
		}
	}
	sideCamera.SetSlowLookAt(false);
	rigidbody.isKinematic = false;
	rigidbody.velocity = Vector3.zero;
	LockWheels(false);
	this.enabled = true;
	cartRespawned = true;
	Invoke("ResetCartRespawned", 0.300f);
}

public void LockWheels (bool status) {
	for(int i = 0; i < wheelCtrls.Length; i++){
		wheelCtrls[i].LockWheelRotation(status);
	}
}

void ResetCartRespawned () {
	cartRespawned = false;
}

/// <summary>
/// The offset is applied in the spawn point's local frame. The velocity at this moment is kept so
/// it can be restored 2 s later.
/// </summary>
public void RespawnCartImmediate (SpawnPoint spawnPoint, Vector3 offsetY, bool restoreVelocity) {
	transform.position = spawnPoint.transform.position + spawnPoint.transform.TransformDirection(offsetY);
	respawnVelocity = rigidbody.velocity;
	LockWheels(true);
	rigidbody.isKinematic = true;
	this.enabled = false;
	GameMgr.Inst.charsMgr.Hide();
	StartCoroutine(ReactivateCartImmediate(restoreVelocity));
}

IEnumerator ReactivateCartImmediate (bool restoreVelocity) {
	yield return new WaitForSeconds(2.000f);
	GameMgr.Inst.charsMgr.Show();
	GameMgr.Inst.charsMgr.EmitParticles();
	rigidbody.isKinematic = false;
	if (restoreVelocity) {
		rigidbody.velocity = respawnVelocity;
	}
	LockWheels(false);
	this.enabled = true;
}

public void LockRotation (bool lockRot) {
	if (lockRot) {
		rigidbody.freezeRotation = true;
	} else {
		rigidbody.freezeRotation = false;
	}
}

/// <summary>
/// Freezes all position and z rotation, then makes the body kinematic.
/// </summary>
public void LockCart () {
	rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationZ;
	LockWheels(true);
	GameMgr.Inst.charsMgr.ReduceParticles();
	rigidbody.isKinematic = true;
}

/// <summary>
/// Leaves only x/y movement and z rotation free, keeping the cart in its plane.
/// </summary>
public void UnlockCart () {
	rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionZ;
}

/// <summary>
/// A frame longer than 0.3 s sets timeScale to fixed/frame. With fixed 0.02 and a frame of 0.4,
/// that gives 0.05. The step is 0.95/15 ≈ 0.063, so DropSlowMotion returns timeScale to 1 in 15
/// calls.
/// </summary>
void CheckFrameRateDrop () {
	if (Time.deltaTime > minDropTime) {
		dropTime = Time.deltaTime;
		dropTimeScale = Time.fixedDeltaTime/dropTime;
		dropStepMult = ((1.000f - dropTimeScale)/(slowMotionDuration/Time.fixedDeltaTime));
		Time.timeScale = dropTimeScale;
	}
}

void DropSlowMotion () {
	// A paused timeScale of 0 is left alone.
	if (Time.timeScale < 1.000f && Time.timeScale != 0.000f) {
		Time.timeScale += dropStepMult;
		if (Time.timeScale > 1.000f) {
			Time.timeScale = 1.000f;
		}
	}
}

public Vector3 GetPosition () {
	return transform.position;
}

}
