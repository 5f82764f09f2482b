/*
 * Names the social provider and which registration path is needed, where None is the zero default.
 */
namespace UAM_WPF
{
    public enum SocialLoginType
    {
        Google,
        Facebook,
    }

    public enum SocialLoginRegNeeded
    {
        None,
        Google,
        Facebook,
        FacebookWithEmail,
    }
}
