using UnityEngine;

public class ArcherDeadState : DeadState
{
    public ArcherDeadState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Data_DeadState deadStateData, Archer archer) : base(entity, stateMachine, animBoolName, deadStateData)
    {
    }
}
