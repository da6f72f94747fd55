namespace NORSALIO.Common.Utils
{
    /// <summary>
    /// An action without arguments.
    /// </summary>
    public delegate void NoArgsAction();

    /// <summary>
    /// An action of two arguments.
    /// </summary>
    public delegate void BinaryAction<FirstArgType, SecondArgType>(FirstArgType first, SecondArgType second);

    /// <summary>
    /// Produces a value without arguments.
    /// </summary>
    public delegate ResultType Generator<ResultType>();

    /// <summary>
    /// Converts two arguments into a result.
    /// </summary>
    public delegate ResultType BinaryConverter<FirstArgType, SecondArgType, ResultType>(FirstArgType first, SecondArgType second);
}
