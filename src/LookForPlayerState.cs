/*
 * Makes an entity stand still and flip to face the other way a set number of times, spaced by
 * timeBetweenTurn, then wait one more interval before raising isAllTurnTimeDone. Subclasses read
 * isAllTurnsDone, isAllTurnTimeDone and isPlayerInMinRange to pick the next state. Call
 * SetTurnInstant before the state is entered to make the first flip happen on the first update.
 */
using UnityEngine;

public class LookForPlayerState : State
{
    protected Data_LookForPlayer lookForPlayerState;
    protected bool isPlayerInMinRange;
    protected bool isAllTurnsDone;
    protected bool isAllTurnTimeDone;

    protected bool turnInstant;
    protected float lastTurnTime;
    protected int amoutOfTurnDone;

    public LookForPlayerState(Entity entity, FiniteStateMachine stateMachine, string animBoolName, Data_LookForPlayer lookForPlayerState) : base(entity, stateMachine, animBoolName)
    {
        this.lookForPlayerState = lookForPlayerState;
    }
    public override void DoChecks()
    {
        base.DoChecks();

        isPlayerInMinRange = entity.CheckPlayerInMinRange();
    }

    public override void Enter()
    {
        base.Enter();
        isAllTurnsDone = false;
        isAllTurnTimeDone = false;
        // Starting the clock at entry time means the first timed flip comes one timeBetweenTurn
        // after entering.
        lastTurnTime = StartTime;
        amoutOfTurnDone = 0;
        entity.SetVelocity(0);

    }

    public override void Exit()
    {
        base.Exit();
    }

    public override void LogicUpdate()
    {
        base.LogicUpdate();

        // Enter does not clear turnInstant, so a value set just before entering survives into this
        // update. For example, with amoutOfTurns 2 and timeBetweenTurn 1, entered at 0 s with the
        // flag set: the flips happen at 0 s and 1 s, and the state is done at 2 s.
        if(turnInstant)
        {
            entity.Flip();
            lastTurnTime = Time.time;
            amoutOfTurnDone++;
            turnInstant = false;
        } else if(Time.time >= lastTurnTime + lookForPlayerState.timeBetweenTurn && !isAllTurnsDone)
        {
            entity.Flip();
            lastTurnTime = Time.time;
            amoutOfTurnDone++;
        }

        if(amoutOfTurnDone >= lookForPlayerState.amoutOfTurns)
        {
            isAllTurnsDone = true;
        }

        // This check runs in the same update that sets lastTurnTime, so after the final flip a
        // full extra interval must pass.
        if(Time.time >= lastTurnTime + lookForPlayerState.timeBetweenTurn && isAllTurnsDone)
        {
            isAllTurnTimeDone = true;
        }
    }

    public override void PhysicsUpdate()
    {
        base.PhysicsUpdate();
    }


    public void SetTurnInstant(bool flip)
    {
        turnInstant = flip;
    }

}
