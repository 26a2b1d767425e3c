// Stands in for the Standard Assets CharacterMotor that moves the player: the scripts only switch it on and off.
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
}
