namespace ValriTro.Serialization
{
    /// <summary>
    /// ZcfOpcode definition for serialization
    /// </summary>
    public enum ZcfOpcode_SR
    {
        #region Original opcodes

        /// <summary>
        /// Create Rcm opcode
        /// </summary>
        CreateRcm,

        /// <summary>
        /// Create Mirror opcode
        /// </summary>
        CreateMirror,

        /// <summary>
        /// Activate Mirror opcode
        /// </summary>
        ActivateMirror,

        /// <summary>
        /// Add log segment opcode
        /// </summary>
        AddLogSegmentToMirror,

        /// <summary>
        /// Remove log segment opcode
        /// </summary>
        RemoveLogSegmentFromMirror,

        /// <summary>
        /// Pause Mirror opcode
        /// </summary>
        PauseMirror,

        /// <summary>
        /// Resume mirror opcode
        /// </summary>
        ResumeMirror,

        /// <summary>
        /// Init Full sync opcode
        /// </summary>
        InitFullSyncMirror,

        /// <summary>
        /// Destroy mirror opcode
        /// </summary>
        DestroyMirror_OBSOLETE,

        /// <summary>
        /// Reset vra opcode
        /// </summary>
        ResetVra,

        /// <summary>
        /// Modify mirror opcode
        /// </summary>
        ModifyMirror,

        /// <summary>
        /// Query Boot Device Health opcode
        /// </summary>
        QueryBootDeviceHealth,

        /// <summary>
        /// Set Peer vra opcode
        /// </summary>
        SetPeerVra,

        /// <summary>
        /// Destroy peer vra opcode
        /// </summary>
        DestroyPeerVra,

        /// <summary>
        /// Create protected volume opcode
        /// </summary>
        CreateProtectedVolume,

        /// <summary>
        /// Create log volume opcode
        /// </summary>
        CreateLogVolumeObsolete,

        /// <summary>
        /// Destroy protected volume opcode
        /// </summary>
        DestroyProtectedVolume,

        /// <summary>
        /// Destroy log volume opcode
        /// </summary>
        DestroyLogVolume,

        /// <summary>
        /// Modify bandwidth limit opcode
        /// </summary>
        ModifyBandwidthLimit,

        /// <summary>
        /// Update restricted volume state opcode - Obsolete - remain for backward compatibility
        /// </summary>
        UpdateRestrictedVolumeState,

        /// <summary>
        /// Create view opcode
        /// </summary>
        CreateView,

        /// <summary>
        /// Send checkpoint
        /// </summary>
        SendCheckpoint,

        /// <summary>
        /// Destroy view opcode
        /// </summary>
        DestroyView,

        /// <summary>
        /// Query used rmc
        /// </summary>
        QueryUsedRcm,

        /// <summary>
        /// Query Versions
        /// </summary>
        QueryVersions,

        /// <summary>
        /// Query Mirror
        /// </summary>
        QueryMirror_Obsolete,

        /// <summary>
        /// Query Mirrors
        /// </summary>
        QueryMirrors_Obsolete,

        /// <summary>
        /// Query protected volume
        /// </summary>
        QueryProtectedVolume,

        /// <summary>
        /// Query protected volumes
        /// </summary>
        QueryProtectedVolumes,

        /// <summary>
        /// Query log volume
        /// </summary>
        QueryLogVolume,

        /// <summary>
        /// Query log volumes
        /// </summary>
        QueryLogVolumes,

        /// <summary>
        /// Query peer vra
        /// </summary>
        QueryPeerVra,

        /// <summary>
        /// Query peer vras
        /// </summary>
        QueryPeerVras,

        /// <summary>
        /// Query log segments
        /// </summary>
        QueryLogSegments,

        /// <summary>
        /// Query Mirrors with checkpoints
        /// </summary>
        QueryMirrorsWithCheckpoints,

        /// <summary>
        /// Sync allowed
        /// </summary>
        SyncAllowed,

        /// <summary>
        /// Modify protected volume owner
        /// </summary>
        ModifyProtectedVolumeOwner,

        /// <summary>
        /// Meta stream connection ID
        /// </summary>
        MetaStreamConnectionIdMessage,

        /// <summary>
        /// Query all mirrors
        /// </summary>
        QueryAllMirrors_Obsolete,

        /// <summary>
        /// Update tweak
        /// </summary>
        UpdateTweak,

        /// <summary>
        /// Set critical checkpoint
        /// </summary>
        SetCriticalCheckpoint,

        /// <summary>
        /// Create clone
        /// </summary>
        CreateClone,

        /// <summary>
        /// Destroy clone
        /// </summary>
        DestroyClone,

        /// <summary>
        /// Pass checkpoints hardening groups
        /// </summary>
        PassCheckpointsHardeningGroups,

        /// <summary>
        /// Gets the entire volume's bit-map portions, converges the clean batches, then pauses the cluster IO at zvols level (does not change the pause state of the mirrors)
        /// </summary>
        GetBitmapAndPause,

        /// <summary>
        /// Check if owner
        /// </summary>
        IsOwner,

        /// <summary>
        /// Send old sync blocks
        /// </summary>
        SendOldSyncBlocks,

        /// <summary>
        /// Bitmap Clear Bit
        /// </summary>
        BitmapClearBit,

        /// <summary>
        /// Ignore Ios In Range
        /// </summary>
        IgnoreIosInRange,

        /// <summary>
        /// Cancel sync blocks
        /// </summary>
        CancelSyncBlocks,

        /// <summary>
        /// Get full bitmap
        /// </summary>
        GetFullBM,

        /// <summary>
        /// Bitmap resume
        /// </summary>
        BitmapResume = 52,

        /// <summary>
        /// Bind stream to connection
        /// </summary>
        BindStreamToConnection,

        /// <summary>
        /// Unbind stream from connection
        /// </summary>
        UnBindStreamFromConnection,

        /// <summary>
        /// Set bitmap only
        /// </summary>
        SetBMOnly,

        /// <summary>
        /// Get Mirror's versions
        /// </summary>
        GetVersions,

        /// <summary>
        /// Set Peer VRA Compression
        /// </summary>
        SetCompression,

        /// <summary>
        /// Set online/swap priority
        /// </summary>
        SetPriority,

        /// <summary>
        /// Set as swap message
        /// </summary>
        SetAsSwap,

        /// <summary>
        /// Prepare for sync - flush bitmap and duplicate volume
        /// </summary>
        PrepareForSync,

        /// <summary>
        /// Init full bitmap
        /// </summary>
        InitFullBitmap,

        /// <summary>
        /// Get files to collect
        /// </summary>
        GetFilesToCollect,

        /// <summary>
        /// Read from file
        /// </summary>
        ReadFromFile,

        /// <summary>
        /// Set routing table
        /// </summary>
        SetRoutingTable,

        /// <summary>
        /// Get routing table
        /// </summary>
        GetRoutingTable,

        /// <summary>
        /// Nop no reply
        /// </summary>
        NopNoReply,

        /// <summary>
        /// Unpair, disconnect & destroy all sockets pairs between peers and reset pairing failures
        /// </summary>
        Unpair,

        /// <summary>
        /// Switch temp view to promote view
        /// </summary>
        SwitchTempViewToPromoteView,

        /// <summary>
        /// Detach mirror
        /// </summary>
        DetachMirror,

        /// <summary>
        /// Modify protected volume size
        /// </summary>
        ModifyProtectedVolumeSize,

        /// <summary>
        /// Get journal volumes states
        /// </summary>
        GetVolumesStates,

        /// <summary>
        /// Serialized message opcode.
        /// Used by ZCF to initialize the connection
        /// </summary>
        InitSerializedMessage,

        /// <summary>
        /// Send sync blocks.
        /// Syncs unSynced blocks.
        /// </summary>
        SendSyncBlocks,

        /// <summary>
        /// Get journal protected size
        /// </summary>
        GetProtectedVolSize,

        /// <summary>
        /// Send checkpoints
        /// </summary>
        SendCheckpoints,

        /// <summary>
        /// WARNING -
        /// This msg must NOT come after RecvAny or any state which disables clock sync as response:true msgs.
        /// ShiftMockClock opcode message.
        /// </summary>
        ClockSyncNoReply,

        /// <summary>
        /// Create protected volumes
        /// </summary>
        CreateProtectedVolumes,

        /// <summary>
        /// Get owned protected volumes
        /// </summary>
        QueryOwnedProtectedVolumes,

        /// <summary>
        /// Configure the io congestion control parameters
        /// </summary>
        ConfigureIoCongestionControlNoReply,

        /// <summary>
        /// Connect to remote sockets
        /// </summary>
        ConnectSockets,

        /// <summary>
        /// Disconnnect from remote sokets
        /// </summary>
        DisconnectSockets,

        /// <summary>
        /// Change peer to a different vra on the same host, with different IP, for volume migration "smart recovery".
        /// </summary>
        ChangePeerVra,

        /// <summary>
        /// Query protected volumes info with indexes (owner type mapping)
        /// </summary>
        QueryProtectedVolumesOptimized,

        /// <summary>
        /// Enter bitmap
        /// </summary>
        EnterBitmap,

        /// <summary>
        /// Create log volume with unmap spec
        /// </summary>
        CreateLogVolumeWithUnmapSpec,
        #endregion

        #region Grain Pool phase 1 opcodes
        /// <summary>
        /// CreateMirror with grain pools
        /// </summary>
        CreateMirrorWithGrainPools,

        /// <summary>
        /// CreateView with grain pools
        /// </summary>
        CreateViewWithGrainPoolsObsolete,

        /// <summary>
        /// Create grain pool
        /// </summary>
        CreateGrainPool,

        /// <summary>
        /// Add grain to grain pool
        /// </summary>
        AddGrainsToGrainPool,

        /// <summary>
        /// Remove grain from grain pool
        /// </summary>
        RemoveGrainsFromGrainPool,

        /// <summary>
        /// Destroy grain pool
        /// </summary>
        DestroyGrainPool,

        /// <summary>
        /// Query all grain pools
        /// </summary>
        QueryAllGrainPools,
        #endregion

        /// <summary>
        /// Activate grain pool
        /// </summary>
        ActivateGrainPool,

        /// <summary>
        /// Query vra status - Obsolete
        /// </summary>
        QueryVraStatus_Obsolete,

        /// <summary>
        /// Query vras bw throttling settings
        /// </summary>
        QueryBwStatus,

        /// <summary>
        /// Pause log volumes network
        /// </summary>
        PauseVolumesNetwork,

        /// <summary>
        /// Query vra resources
        /// </summary>
        QueryVraResources,

        /// <summary>
        /// query VRA internal for tests/validations
        /// </summary>
        QueryVraStatusForTests,

        /// <summary>
        /// Create backup CBT
        /// </summary>
        CreateBackup,

        /// <summary>
        /// Read backup CBT
        /// </summary>
        ReadBackup,

        /// <summary>
        /// Destroy backup CBT
        /// </summary>
        DestroyBackup,

        /// <summary>
        /// Query backup status (for a specific VM)
        /// </summary>
        QueryMirrorWithBackupStatus_Obsolete,

        /// <summary>
        /// Query backup status (for all VMs of a specific site)
        /// </summary>
        QueryMirrorsWithBackupStatus_Obsolete,

        /// <summary>
        /// Query backup status (for all sites)
        /// </summary>
        QueryAllMirrorsWithBackupStatus_Obsolete,

        /// <summary>
        /// Create restore cbt object
        /// </summary>
        CreateRestore,

        /// <summary>
        /// Write restore 
        /// </summary>
        WriteRestore,

        /// <summary>
        /// Query restores (CBTs)
        /// </summary>
        QueryAllRestores,

        /// <summary>
        /// Destroy restore
        /// </summary>
        DestroyRestore,

        /// <summary>
        /// Update (Demote) restricted volume with restore
        /// </summary>
        UpdateRestrictedVolumeStateWithRestores,

        /// <summary>
        /// Send message to set cloud config to use with fallback mirror deletion
        /// </summary>
        SetCloudConfig,

        /// <summary>
        /// Query cloud config to use with fallback mirror deletion
        /// </summary>
        QueryCloudConfig,

        /// <summary>
        /// Create Mirror With Aws settings
        /// </summary>
        CreateMirrorWithAws,

        /// <summary>
        /// Destroy Mirror With Aws settings
        /// </summary>
        DestroyMirrorWithAws,

        /// <summary>
        /// Create Log Volume with Aws settings and size
        /// </summary>
        CreateLogVolumeWithAws,

        /// <summary>
        /// Destroy Log Volume with Aws setting
        /// </summary>
        DestroyLogVolumeWithAws,

        /// <summary>
        /// Query view files
        /// </summary>
        QueryViewFiles,

        /// <summary>
        /// SetBitmap
        /// </summary>
        SetBitmap,

        /// <summary>
        /// Set journal health checkpoints
        /// </summary>
        SetJournalHealthCheckpoints,

        /// <summary>
        /// Set grain pool hard limit
        /// </summary>
        SetGrainPoolHardLimit,

        /// <summary>
        /// Query backup status V2 (for a specific VM)
        /// </summary>
        QueryMirrorWithBackupStatusV2_Obsolete,

        /// <summary>
        /// Query backup status V2 (for all VMs of a specific site)
        /// </summary>
        QueryMirrorsWithBackupStatusV2_Obsolete,

        /// <summary>
        /// Query backup status V2 (for all sites)
        /// </summary>
        QueryAllMirrorsWithBackupStatusV2_Obsolete,

        /// <summary>
        /// Value 123, implicit: the enum counts up by one from BitmapResume = 52. The number is
        /// what goes on the wire, so inserting or removing any member above this line shifts it and
        /// every later implicit code until GetAnalyticsEvents = 159, and both peers would then read
        /// each other's messages as different operations.
        /// </summary>
        QueryVraStatusV2,

        /// <summary>
        /// Value 124. ZcfSerializationVersion_SR.Latest mentions this name, so this opcode goes
        /// with that serialization version and a peer that only speaks DataContract may not accept
        /// it.
        /// </summary>
        VerifyMtuOperation,

        /// <summary>
        /// Create view V2, with partition alignment and grain pools
        /// </summary>
        CreateView1,

        /// <summary>
        /// Query protected volume V2
        /// </summary>
        QueryProtectedVolumeV2,

        /// <summary>
        /// Query protected volumes V2
        /// </summary>
        QueryProtectedVolumesV2,

        /// <summary>
        /// Query log volume V2
        /// </summary>
        QueryLogVolumeV2,

        /// <summary>
        /// Query log volumes V2
        /// </summary>
        QueryLogVolumesV2,

        /// <summary>
        /// Query owned protected volumes V2
        /// </summary>
        QueryOwnedProtectedVolumesV2,

        /// <summary>
        /// Create protected volume V1
        /// </summary>
        CreateProtectedVolumeV1,

        /// <summary>
        /// Create protected volumes V1
        /// </summary>
        CreateProtectedVolumesV1,

        /// <summary>
        /// Query stride status
        /// </summary>
        QueryProtectedVolumesStrideStatus,

        /// <summary>
        /// Set Harden Freeze
        /// </summary>
        SetHardenFreeze,

        /// <summary>
        /// Query Mirror
        /// </summary>
        QueryMirror,

        /// <summary>
        /// Query Mirrors
        /// </summary>
        QueryMirrors,

        /// <summary>
        /// Query All Mirrors
        /// </summary>
        QueryAllMirrors,

        /// <summary>
        /// Query Mirrors With Checkpoints Iteratively
        /// </summary>
        QueryMirrorsWithCheckpointsIteratively,

        /// <summary>
        /// Value 139, implicit. It is placed between the iterative mirror query (138) and the V2
        /// mirror queries (140 to 142), so it must stay exactly here to keep those codes unchanged.
        /// </summary>
        SendCscanBlocks,

        /// <summary>
        /// Query Mirror with expanded load and protection status
        /// </summary>
        QueryMirrorV2_Obsolete,

        /// <summary>
        /// Query Mirrors with expanded load and protection status
        /// </summary>
        QueryMirrorsV2_Obsolete,

        /// <summary>
        /// Query All Mirrors with expanded load and protection status
        /// </summary>
        QueryAllMirrorsV2_Obsolete,

        /// <summary>
        /// Value 143, implicit. ClearBackupCbt (144) and GetBackupCbt (145) follow it, and their
        /// codes depend on this member staying in place.
        /// </summary>
        QueryVraProperties,

        /// <summary>
        /// Clear backup cbt opcode
        /// </summary>
        ClearBackupCbt,

        /// <summary>
        /// GetBackupCbt opcode
        /// </summary>
        GetBackupCbt,

        /// <summary>
        /// Value 146, implicit. CreateMirror (1) stays defined next to it, so the older code keeps
        /// working for peers that only know that one.
        /// </summary>
        CreateMirrorV2,

        /// <summary>
        /// Value 147, implicit. It sits beside ModifyMirror (10) without replacing it, so a sender
        /// can still pick the older code for a peer that lacks this one.
        /// </summary>
        ModifyMirrorV2,

        /// <summary>
        /// Value 148, implicit. PrepareForSync (60) stays defined next to it, so both the old and
        /// the V2 forms of this step have their own code.
        /// </summary>
        PrepareForSyncV2,

        /// <summary>
        /// Query Mirror containig LinkEndpoint
        /// </summary>
        QueryMirrorV3,

        /// <summary>
        /// Query Mirrors containig LinkEndpoint
        /// </summary>
        QueryMirrorsV3,

        /// <summary>
        /// Query All Mirrors containig LinkEndpoint
        /// </summary>
        QueryAllMirrorsV3,

        /// <summary>
        /// Create Read-Only view
        /// </summary>
        CreateROnlyView,

        /// <summary>
        /// Opcode for get files to collect for checkpoints or full
        /// </summary>
        GetFilesToCollectGranularly,

        /// <summary>
        /// Clock sync (UDP) and keep alive on respective TCP connection opcode message.
        /// </summary>
        ClockSyncAndKeepAlive,

        /// <summary>
        /// Destroy mirror on source and handover bitmap so it may be continued to be syncing on replica during move recovery.
        /// </summary>
        DestroyMirrorAndHandoverBitmap,

        /// <summary>
        /// Query protected volumes driver status
        /// </summary>
        QueryProtectedVolumesDriverStatus,

        /// <summary>
        /// Create view V2
        /// </summary>
        CreateViewV2,

        /// <summary>
        /// Value 158, the last implicit member of this block. GetAnalyticsEvents is pinned to 159
        /// right after it, so a new member added here without an explicit value would take 159 and
        /// clash with it; new opcodes belong after QueryPeerVrasV2 (172), with explicit numbers.
        /// </summary>
        ActivateMirrorV2,

        /// <summary>
        /// Get analytics detailed events
        /// </summary>
        GetAnalyticsEvents = 159,

        /// <summary>
        /// Set tweak
        /// </summary>
        SetTweak = 160,

        /// <summary>
        /// Delete tweak
        /// </summary>
        DeleteTweak = 161,

        /// <summary>
        /// Get modified tweaks
        /// </summary>
        GetModifiedTweaks = 162,

        /// <summary>
        /// Apply tweak changes
        /// </summary>
        ApplyTweakChanges = 163,

        /// <summary>
        /// Get tweaks metadata
        /// </summary>
        GetAllTweaksMetadata = 164,

        /// <summary>
        /// Pause bitmap and get params
        /// </summary>
        PauseBitmapAndGetParams = 165,

        /// <summary>
        /// Get partial bitmap
        /// </summary>
        GetBitmapPortion = 166,

        /// <summary>
        /// Dirty fully the bitmap, while a bitmap being transferred from another source.
        /// </summary>
        DirtyEntireBM = 167,

        /// <summary>
        /// Set BM V2 msg (msg sent b.w VRAs in DR)
        /// </summary>
        SetBitmapV2 = 168,

        /// <summary>
        /// Set Peer V2 VRA msg
        /// </summary>
        SetPeerVraV2 = 169,

        /// <summary>
        /// Change Peer V2 VRA msg
        /// </summary>
        ChangePeerVraV2 = 170,

        /// <summary>
        /// Query Peer V2 VRA msg
        /// </summary>
        QueryPeerVraV2 = 171,

        /// <summary>
        /// Query Peer Vras V2 VRA msg
        /// </summary>
        QueryPeerVrasV2 = 172,

        #region DSS Commands
        /// <summary>
        /// DSS open repository V1 opcode
        /// </summary>
        DssOpenRepositoryV1 = 1000,

        /// <summary>
        /// DSS create porter opcode
        /// </summary>
        DssCreatePorter,

        /// <summary>
        /// DSS start porter opcode
        /// </summary>
        DssStartPorter,

        /// <summary>
        /// DSS stop porter opcode
        /// </summary>
        DssStopPorter,

        /// <summary>
        /// DSS destroy porter opcode
        /// </summary>
        DssDestroyPorter,

        /// <summary>
        /// DSS repository write object opcode
        /// </summary>
        DssRepositoryWriteObject,

        /// <summary>
        /// DSS repository read object opcode
        /// </summary>
        DssRepositoryReadObject,

        /// <summary>
        /// DSS query porters statuses opcode
        /// </summary>
        DssQueryPortersStatuses,

        /// <summary>
        /// DSS repository list objects opcode
        /// </summary>
        DssRepositoryListObjects,

        /// <summary>
        /// DSS init data pool opcode
        /// </summary>
        DssInitDataPool,

        /// <summary>
        /// DSS destroy data pool opcode
        /// </summary>
        DssDestroyDataPool,

        /// <summary>
        /// DSS open data pool opcode
        /// </summary>
        DssOpenDataPool,

        /// <summary>
        /// DSS close data pool opcode
        /// </summary>
        DssCloseDataPool,

        /// <summary>
        /// DSS repository delete object opcode
        /// </summary>
        DssRepositoryDeleteObjects,

        /// <summary>
        /// DSS close repository opcode
        /// </summary>
        DssCloseRepository,

        /// <summary>
        /// DSS query data pools statuses opcode
        /// </summary>
        DssQueryDataPoolsStatuses,

        /// <summary>
        /// DSS stop disposer opcode
        /// </summary>
        DssStopDataPoolGarbageCollection,

        /// <summary>
        /// DSS start disposer opcode
        /// </summary>
        DssStartDataPoolGarbageCollection,

        /// <summary>
        /// DSS repository is exist opcode
        /// </summary>
        DssRepositoryIsExist,

        /// <summary>
        /// DSS close repository list objects iterator opcode
        /// </summary>
        DssRepositoryCloseListObjectsIterator,

        /// <summary>
        /// DSS query open repositories living at the same porter
        /// </summary>
        DssQueryOpenRepositories,

        /// <summary>
        /// DSS open repository V2 opcode
        /// </summary>
        DssOpenRepositoryV2,

        /// <summary>
        /// DSS query porters statuses opcode
        /// </summary>
        DssQueryPortersStatusesV2,

        /// <summary>
        /// DSS repository read object opcode
        /// </summary>
        DssRepositoryReadObjectV2,

        /// <summary>
        /// DSS open repository V3 opcode
        /// </summary>
        DssOpenRepositoryV3,

        /// <summary>
        /// Value 1025, counted from DssOpenRepositoryV1 = 1000. The DSS block starts at 1000 so it
        /// stays clear of the replication opcodes below 173. Inserting a member above this line
        /// would renumber every later DSS code.
        /// </summary>
        DssQueryRepositoryStatus,

        /// <summary>
        /// Value 1026. DssQueryPortersStatuses (1007) and its V2 form (1022) stay defined, so each
        /// porter status query form keeps its own code for peers that only know an older one.
        /// </summary>
        DssQueryPortersStatusesV3,

        /// <summary>
        /// Value 1027, next to V3 at 1026. Adding a new version in the middle would move this code
        /// and every DSS code after it.
        /// </summary>
        DssQueryPortersStatusesV4,

        /// <summary>
        /// Value 1028. Opening a repository now has five codes: V1 at 1000, V2 at 1021, V3 at 1024,
        /// this one, and V5 at 1031. All must keep their numbers because older peers may still send
        /// them.
        /// </summary>
        DssOpenRepositoryV4,

        /// <summary>
        /// Value 1029, implicit. Its place fixes DssQueryRepositoryProperties at 1030 and
        /// DssOpenRepositoryV5 at 1031.
        /// </summary>
        DssQueryDssReport,

        /// <summary>
        /// DSS query repository properties opcode
        /// </summary>
        DssQueryRepositoryProperties,

        /// <summary>
        /// Value 1031, the last DSS code. New DSS opcodes go after it; putting one anywhere earlier
        /// in the region would shift the codes that peers already use.
        /// </summary>
        DssOpenRepositoryV5,
        #endregion
    }

    /// <summary>
    /// ZcfMessage serialization version definition
    /// </summary>
    public enum ZcfSerializationVersion_SR
    {
        /// <summary>
        /// DataContract version
        /// </summary>
        DataContract,

        /// <summary>
        /// Serialization version that was added to enable support for HA
        /// [A tweak (VerifyMtuOperation) was added in this version]
        /// </summary>
        Latest
    }
}
