namespace DomainModel.ParameterModel.Definitions
{
    /// <summary>
    /// Thirteen members numbered 0 to 12, which fits in the byte backing type.
    /// </summary>
    enum Operation : byte
    {
        Dependency, Execute, ResetLimit, Jump, ProcessRelation,
        OffsetReference, ScaleReference, InvertReference, ForceStep,
        IsReference, IsMode, IsSwitchInactive, IsSwitchActive
    }
}
