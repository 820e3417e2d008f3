/*
 * Charge tuning asset: ChargeState.Enter applies chargeSpeed once, and the charge ends after
 * chargeTime seconds.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "ChargeData", menuName = "Data/State Data/Player Charge Data")]
public class Data_ChargeState : ScriptableObject
{
    public float chargeSpeed = 6f;
    public float chargeTime = 2f;
}
