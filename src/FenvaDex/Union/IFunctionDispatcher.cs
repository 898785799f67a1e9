namespace FenvaDex.Union
{
    /// <summary>
    /// A function-test group handler: runs the feature named by the item id.
    /// </summary>
    public interface IFunctionDispatcher
    {
        void FunctionDispatch(string itemNameId);
    }
}
