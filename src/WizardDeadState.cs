/*
 * Wizard dead state: it adds nothing to DeadState and only passes the entity, machine, animator
 * bool and data on.
 */
using UnityEngine;

public class WizardDeadState : DeadState
{
    public WizardDeadState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Data_DeadState deadStateData, Wizard wizard) : base(entity, stateMachine, animBoolName, deadStateData)
    {
    }
}
