/// <summary>
/// A message to a state: mMsg says what happened; the rest says when, from whom, to whom, with what.
/// </summary>
public class Telegram
{
    public double mDispatchTime;
    public int mSender;
    public int mReceiver;
    public int mMsg;
    public object mExtraInfo;

    public Telegram(double dispatchTime, int sender, int receiver, int msg, object extraInfo)
    {
        mDispatchTime = dispatchTime;
        mSender = sender;
        mReceiver = receiver;
        mMsg = msg;
        mExtraInfo = extraInfo;
    }
}

public abstract class State<T>
{
    public abstract void Enter(T entity);

    public abstract void Execute(T entity);

    public abstract void Exit(T entity);

    /// <summary>
    /// True when the state has dealt with the message, so the global state does not get it.
    /// </summary>
    public virtual bool OnMessage(T entity, Telegram msg)
    {
        return false;
    }
}

/// <summary>
/// Runs the global state and the current state of its owner each Update. SetCurrentState enters a
/// state without leaving the one before; ChangeState exits the current state and enters the new one.
/// </summary>
public class StateMachine<T>
{
    readonly T _owner;

    public State<T> CurrentState { get; private set; }
    public State<T> GlobalState { get; private set; }

    public StateMachine(T owner)
    {
        _owner = owner;
    }

    public void SetGlobalState(State<T> s)
    {
        GlobalState = s;
    }

    public void SetCurrentState(State<T> s)
    {
        CurrentState = s;
        s.Enter(_owner);
    }

    public void Update()
    {
        if (GlobalState != null)
        {
            GlobalState.Execute(_owner);
        }
        if (CurrentState != null)
        {
            CurrentState.Execute(_owner);
        }
    }

    public void ChangeState(State<T> s)
    {
        if (CurrentState != null)
        {
            CurrentState.Exit(_owner);
        }
        CurrentState = s;
        CurrentState.Enter(_owner);
    }

    public bool HandleMessage(Telegram msg)
    {
        if (CurrentState != null && CurrentState.OnMessage(_owner, msg))
        {
            return true;
        }
        return GlobalState != null && GlobalState.OnMessage(_owner, msg);
    }
}
