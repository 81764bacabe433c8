/*
 * Component that holds one Car and one Property reference for its GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class _Button : MonoBehaviour {
	public Car currentCar;
	public Property currentProperty;
}
