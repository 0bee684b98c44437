// Stand-in for Java.Lang (Mono.Android): the base of the Java-side types.
namespace Java.Lang
{
    public class Object
    {
    }
}
