/*
 * Declares an empty public class with no members or behavior.
 */
namespace App.Core
{
    public class DeferredWork
    {
    }
}
