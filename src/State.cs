/*
 * Base of every enemy state. Enter stamps StartTime, turns the body's animator bool on and runs
 * the checks; Exit turns the bool off; PhysicsUpdate refreshes the checks each physics step.
 */
using UnityEngine;

public class State
{
    protected FiniteStateMachine stateMachine;
    protected Entity entity;
    private string animBoolName;

    public float StartTime { get; private set; }

    public State(Entity entity, FiniteStateMachine stateMachine, string animBoolName)
    {
        this.entity = entity;
        this.stateMachine = stateMachine;
        this.animBoolName = animBoolName;
    }

    public virtual void Enter()
    {
        StartTime = Time.time;
        entity.Animator.SetBool(animBoolName, true);
        DoChecks();
    }

    public virtual void Exit()
    {
        entity.Animator.SetBool(animBoolName, false);
    }

    public virtual void LogicUpdate()
    {
    }

    public virtual void PhysicsUpdate()
    {
        DoChecks();
    }

    public virtual void DoChecks()
    {
    }
}
