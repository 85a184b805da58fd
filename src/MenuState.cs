using UnityEngine;

public abstract class MenuState : MonoBehaviour
{
    public StateID stateID;
    // The state this one was entered from, recorded by MenuSystem.changeState.
    public StateID backID;

    public virtual void OnEnter()
    {
        enabled = true;
    }

    public virtual void OnExit()
    {
        enabled = false;
    }

    public virtual void OnBack()
    {
    }
}
