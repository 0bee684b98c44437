/*
 * Declares enumerations for assertion conditions, collection access and implicit use; the three
 * [Flags] enums build their composite members by ORing single bits.
 */
using System;

namespace Cat.Annotations
{
    public enum AssertionConditionType
    {
        IS_TRUE = 0,
        IS_FALSE = 1,
        IS_NULL = 2,
        IS_NOT_NULL = 3
    }

    [Flags]
    public enum CollectionAccessType
    {
        None = 0b0000,
        Read = 0b0001,
        ModifyExistingContent = 0b0010,
        /// <summary>
        /// 0b0110 includes the ModifyExistingContent bit 0b0010, so a flag test for
        /// ModifyExistingContent also matches UpdatedContent.
        /// </summary>
        UpdatedContent = 0b0110,
    }

    [Flags]
    public enum ImplicitUseKindFlags
    {
        Default = InstantiatedWithFixedConstructorSignature | InstantiatedNoFixedConstructorSignature | Access,
        Access = 0b001,
        Assign = 0b010,
        InstantiatedWithFixedConstructorSignature = 0b0100,
        InstantiatedNoFixedConstructorSignature = 0b1000,
    }

    [Flags]
    public enum ImplicitUseTargetFlags
    {
        Default = Itself,
        Itself = 1,
        Members = 0b10,
        WithMembers = Itself | Members,
    }
}
