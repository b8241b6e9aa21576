/*
 * When the scene starts, it runs an endless ping-pong iTween on its own object. The tween either
 * moves by Value or rotates to Value along the chosen axis, over _time seconds after _delay.
 */
using UnityEngine;
using System.Collections;

public class AnimObject : MonoBehaviour {

	[System.Serializable]
	public class MovingType
	{
	}

	public enum easeType
	{
		linear = 0,
		easeInOutSine

	}


	public enum Direction
	{
	x=0,
	y,z
	}

	public enum AnimType
	{rotation=0,movement
	}
	public Direction direction;
	public AnimType _animationType;
	public easeType _easeType;

	public float Value;
	public float _time;
	public float _delay;

	string DirStr;
	// Use this for initialization
	void Start () {
		
		DirStr=direction.ToString();

		if(_animationType==AnimType.movement)
			LoopMove();
		else if(_animationType==AnimType.rotation)
			LoopRotation();
	}
	
	void LoopMove () {
		Hashtable _table=new Hashtable();
		// The axis enum's name (x, y or z) is used as the iTween key, and the ease enum's name as
		// the ease type string, so enum member names must match iTween's spelling.
		_table.Add(DirStr,Value);
		_table.Add("time",_time);
		_table.Add("loopType",iTween.LoopType.pingPong);
		_table.Add("delay",_delay);
		_table.Add("easeType",_easeType.ToString());
		iTween.MoveBy(this.gameObject,_table);
	}


	void LoopRotation () {
		Hashtable _table=new Hashtable();
		_table.Add(DirStr,Value);
		_table.Add("time",_time);
		_table.Add("loopType",iTween.LoopType.pingPong);
		_table.Add("delay",_delay);
		_table.Add("easeType",_easeType.ToString());
		iTween.RotateTo(this.gameObject,_table);
	}

}
