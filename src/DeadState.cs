/*
 * Death handling. On entry it spawns the blood and chunk particles at the Alive body, each with
 * its prefab's own rotation. It then deactivates the entity's root GameObject, which stops its
 * Update and FixedUpdate and with them the state machine.
 */
using UnityEngine;

public class DeadState : State
{
    protected Data_DeadState deadStateData;
    public DeadState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Data_DeadState deadStateData) : base(entity, stateMachine, animBoolName)
    {
        this.deadStateData = deadStateData;
    }

    public override void DoChecks()
    {
        base.DoChecks();
    }

    public override void Enter()
    {
        base.Enter();
        // The particles are spawned before deactivation and without a parent, so they stay active
        // after the entity disappears.
        Object.Instantiate(deadStateData.deathBloodParticle, entity.AliveGO.transform.position, deadStateData.deathBloodParticle.transform.rotation);
        Object.Instantiate(deadStateData.deathChunckParticle, entity.AliveGO.transform.position, deadStateData.deathChunckParticle.transform.rotation);
        entity.gameObject.SetActive(false);
    }

    public override void Exit()
    {
        base.Exit();
    }

    public override void LogicUpdate()
    {
        base.LogicUpdate();
    }

    public override void PhysicsUpdate()
    {
        base.PhysicsUpdate();
    }
}
