/*
 * Who may reach a member: MemberAccessType by script (public, private to the script, protected to
 * it and its children, internal to its namespace), InstanceAccessType by instance (only through
 * self, or through any instance; Normal marks a function with neither setting).
 */
namespace PCompiler
{
    public enum MemberAccessType
    {
        Public,
        Private,
        Protected,
        Internal
    }

    public enum InstanceAccessType
    {
        Normal,
        SelfOnly,
        AnyInstance
    }
}
