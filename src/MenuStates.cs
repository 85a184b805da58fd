// Tabs of the upgrade menu, in the order of its category buttons.
public enum MenuStates
{
    APPLIANCES
}
