using Ixdavan.Zalrolin.Reflection.ReflectionInterfaces.Platform.Jobs;

namespace Ixdavan.Zalrolin.Reflection.Platform.Jobs
{
    /// <summary>
    /// Outcome of a reflection operation. OK is one shared instance, so callers may compare a
    /// result with it by reference.
    /// </summary>
    public class ReflectionResult : IReflectionResult
    {
        public static readonly ReflectionResult OK = new ReflectionResult(ErrorCode.OK, string.Empty);

        public ReflectionResult(ErrorCode errorCode, string description)
        {
            ErrorCode = errorCode;
            Description = description;
        }

        public ErrorCode ErrorCode { get; }
        public string Description { get; }

        public bool Success() => ErrorCode == ErrorCode.OK;

        public override string ToString()
        {
            return $"[ReflectionResult:{ErrorCode}, {Description}]";
        }
    }
}
