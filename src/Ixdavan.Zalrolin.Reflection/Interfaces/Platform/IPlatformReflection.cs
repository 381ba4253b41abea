/*
 * Declares the core reflection contracts. A reflection is a read-only collection of platform
 * entities, addressable by identifier, with parent-to-child lookup. Providers collect whole
 * reflections or single entities, controllers add, delete, update and associate them, and
 * resiliency applies a step. Every operation reports through IReflectionResult, whose ErrorCode
 * lists the failure kinds. The code spans two namespaces: the non-generic IReflectionJob sits in
 * Interfaces.Platform.Jobs, while job info, results and ErrorCode sit in
 * ReflectionInterfaces.Platform.Jobs, so callers need the matching using.
 */
using System;
using System.Collections.Generic;
using Ixdavan.Common;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Reflection.Interfaces.Platform;
using Ixdavan.Zalrolin.Reflection.ReflectionInterfaces.Platform.Jobs;

namespace Ixdavan.Zalrolin.Reflection.Interfaces.Platform
{
    public interface IPlatformReflection : IReadOnlyCollection<IPlatformEntity>, IPlatformRevision, ICloneable
    {
        string Name { get; }
        Guid ID { get; }
        object Sync { get; }
        IPlatformEntity[] Entities { get; }
        IPlatformEntity GetEntity(IIdentifier id);
        T GetEntity<T>(IIdentifier id) where T : IPlatformEntity;
        IIdentifier[] GetChildren(IIdentifier id);
    }

    public interface IPlatformReflectionProvider
    {
        bool DumpContext { get; set; }
        /// <summary>
        /// The status is the return value; the reflection and its root identifier come back through
        /// out parameters, so check the result before relying on them.
        /// </summary>
        IReflectionResult CollectReflection(out IPlatformReflection reflection, out IIdentifier root);
        IPlatformEntity CollectVMEntity(IIdentifier id, IIdentifier owningDatacenter = null);
        IPlatformReflection CollectVMFolder(Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter.FolderIdentifier id, IIdentifier owningDatacenter = null);
    }

    public interface IPlatformReflectionResiliency
    {
        IReflectionResult Apply();
    }

    public interface IPlatformReflectionController
    {
        IReflectionResult Add(IPlatformEntity newEntity);
        IReflectionResult Delete(IIdentifier id);
        IReflectionResult Update(IPlatformEntity newEntity);
        /// <summary>
        /// Overload that takes a whole reflection rather than a single entity.
        /// </summary>
        IReflectionResult Update(IPlatformReflection platformReflection);
        IReflectionResult Associate();
        IReflectionResult UnAssociate();
        IReflectionResult ReAssociate();
    }

    namespace Jobs
    {
        /// <summary>
        /// Non-generic job contract. IReflectionJob&lt;TContext&gt; in the same namespace is a
        /// separate interface, told apart by arity, and it carries a typed Context instead.
        /// </summary>
        public interface IReflectionJob
        {
            long Id { get; }
            string Name { get; }
            IReflectionJobInfo Info { get; }
            IReflectionJobContext GetContext();
            string GetDescription();
            void Execute();
        }
    }
}

namespace Ixdavan.Zalrolin.Reflection.ReflectionInterfaces.Platform.Jobs
{
    public interface IReflectionJobInfo
    {
        long Id { get; }
        string Name { get; }
        string Description { get; }
        IReflectionResult Result { get; }
        long[] Children { get; }
        /// <summary>
        /// Unlike the Children array, this is a mutable List, so executed child ids can be appended
        /// through the getter.
        /// </summary>
        List<long> ExecutedChildren { get; }
        /// <summary>
        /// Nullable, so a job info can exist with no start or end time recorded.
        /// </summary>
        DateTime? StartAt { get; }
        DateTime? EndAt { get; }
        int ThreadId { get; }
    }

    public interface IReflectionResult
    {
        ErrorCode ErrorCode { get; }
        string Description { get; }
        bool Success();
    }

    public enum ErrorCode
    {
        OK = 0,
        /// <summary>
        /// Alias of OK: both names share the value 0, so a check against either matches the same
        /// results.
        /// </summary>
        Success = OK,
        UncaughtException = 1,
        HypervisorProxyIsNull = 2,
        NullProductFault = 3,
        FailCalculateChildren = 4,
        UnExpectedJobFault = 10,

        EntityAlreadyExists = 30,

        MorTypeNotSupported = 70,

        InvalidMergeOnSelfReflection = 80,
        MergedReflection = 81,
        ConvertFailure = 82,

        RecordInDataContextNotFound = 90,
        FetchDataFailed = 91,
        FailUpdateContext = 92,

        FailConvertToEntityFromReflectionObj = 93,

        FailAddEntity = 100,
        FailRemoveEntity = 101,
        UpdateFailure = 102,
        EntityErrorState = 103,

        BuildTreeFailed = 200,
        EnumerateFault = 201,

        MissingHostRecord = 300,
        BadHostRecordType = 301,
        MissingHostConfig = 302,
        UnsupportedHostVersion = 303,

        MissingVm = 309,
        MissingVmConfig = 310,

        AssociatedEntitiesFailed = 400,
        AssociatedOperationFail = 401,

        FailBuildTree = 402,
        FailBuildTreeWithNullRoot = 403,
        FailBuildTreeWithBadConvert = 404,
        AssociateFailure = 405,

        ResourcePoolRecordMissing = 500,

        EntityCollectFail = 503,
        /// <summary>
        /// Values are not declared in numeric order (501 follows 503, and 600 comes last), so code
        /// must not rely on declaration order.
        /// </summary>
        EntityCollectNull = 501,
        EntityCollectUnkownFault = 502,

        UnkownDatastoreParentType = 800,

        UnkownParentType = 900,
        UnkownMorType = 600
    }
}
