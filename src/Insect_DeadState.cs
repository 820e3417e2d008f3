/*
 * Insect dead state: it adds nothing to DeadState and only passes the entity, machine, animator
 * bool and data on.
 */
using UnityEngine;

public class Insect_DeadState : DeadState
{
    public Insect_DeadState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Data_DeadState deadStateData, Insect insect) : base(entity, stateMachine, animBoolName, deadStateData)
    {
    }
}
