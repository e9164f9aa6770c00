namespace Talrelor.DALLENOR.Remote.ServerLibEnum
{
    /// <summary>
    /// Roles of a pump in a system. The program names no member; a role is passed on as its value.
    /// </summary>
    public enum QSM_ROLES
    {
    }
}
