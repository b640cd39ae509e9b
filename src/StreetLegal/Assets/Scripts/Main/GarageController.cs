using UnityEngine;

public class GarageController : MonoBehaviour {
} // This is the garage controller class
