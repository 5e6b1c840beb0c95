/*
 * Declares a Preserve attribute that can mark types and members, with two public flags, AllMembers
 * and Conditional, and no logic of its own.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace pelbeVo.Droid.RefitInternalGenerated
{
    [ExcludeFromCodeCoverage]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Delegate)]
    sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers;
        public bool Conditional;
    }
}
