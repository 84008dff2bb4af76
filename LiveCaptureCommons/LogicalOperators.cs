/*
 * Names the two ways conditions can be joined: And or Or.
 */
namespace LiveCaptureCommons
{
    public enum LogicalOperators { 
        And,
        Or
    }
}
