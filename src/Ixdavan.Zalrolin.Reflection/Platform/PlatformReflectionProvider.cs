/*
 * Base for collectors that gather a platform reflection, a single VM entity or a VM folder.
 * Subclasses implement the collection and run jobs through Collect. Collect executes a job
 * synchronously. When DumpContext is set, Collect then writes the job's context as indented JSON
 * to a reflectionDump directory beside the process executable, on a background task. Dump failures
 * are logged and do not reach the caller.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Ixdavan.Common;
using Ixdavan.Infra;
using Ixdavan.Infra.IO.Serialization.Json;
using Ixdavan.Infra.Log;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Ixdavan.Zalrolin.Reflection.Interfaces.Platform;
using Ixdavan.Zalrolin.Reflection.Interfaces.Platform.Jobs;
using Ixdavan.Zalrolin.Reflection.ReflectionInterfaces.Platform.Jobs;

namespace Ixdavan.Zalrolin.Reflection.Platform
{
    public abstract class PlatformReflectionProvider : IPlatformReflectionProvider
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Defaults to true, so every Collect dumps its context unless it is switched off.
        /// </summary>
        public bool DumpContext { set; get; } = true;

        protected PlatformReflectionProvider()
        {
        }

        public abstract IReflectionResult CollectReflection(out IPlatformReflection reflection,
            out IIdentifier root);

        public abstract IPlatformEntity CollectVMEntity
        (
            IIdentifier id,
            IIdentifier owningDatacenter = null
        );
        public abstract IPlatformReflection CollectVMFolder
        (
            FolderIdentifier id,
            IIdentifier owningDatacenter = null
        );

        protected void Collect(IReflectionJob job)
        {
            var context = job.GetContext();
            // The context is taken before Execute, and the same object is serialized after the job
            // has run.
            s_logger.Info("start collect {0} with context id: {1}", new object[] { job.GetType().Name, context.ID });
            job.Execute();

            if (DumpContext)
            {
                // The task is not awaited, so Collect returns as soon as Execute ends and the file
                // may be written later.
                Task.Run(() => DumpJson(context));
            }
        }

        private void DumpJson(IReflectionJobContext context)
        {
            try
            {
                s_logger.Info("dump reflection context");

                DoDumpJson(context);

                s_logger.Info("end collect full reflection with context id: {0}", new object[] { context.ID });
            }
            catch (Exception e)
            {
                // Catching here keeps a failure inside the unawaited task from going unnoticed; it
                // is written to the log instead.
                s_logger.Error(e, "fail dump json for context {0}", new object[] { context.ID });
            }
        }

        private void DoDumpJson(IReflectionJobContext context)
        {
            var processExecutableDirectoryName = Utils.GetProcessExecutableDirectoryName();
            var reflectionDumpDir = Path.Combine(processExecutableDirectoryName, "reflectionDump");
            if (!Directory.Exists(reflectionDumpDir))
            {
                // CreateDirectory does not fail when the folder already exists, so two background
                // dumps racing here both succeed.
                Directory.CreateDirectory(reflectionDumpDir);
            }

            // These converters handle IP address, endpoint and MacAddress values in the context.
            // MacAddress is written as an object like {"Mac": "..."}.
            var contextJsonSettings = new JsonSerializerSettings
            {
                Converters =
                {
                    new IPAddressJsonConverter(),
                    new IPEndPointJsonConverter(),
                    new MacAddressJsonConverter()
                },
                Formatting = Formatting.Indented
            };

            var contextJson =
                JsonConvert.SerializeObject(context, contextJsonSettings);
            // One file per context ID, named reflection.<ID>.js. WriteAllText replaces an earlier
            // file of the same name.
            var filePath = $"{reflectionDumpDir}\\reflection.{context.ID}.js";
            s_logger.Info("Write vc-reflection into " + reflectionDumpDir);
            File.WriteAllText(filePath, contextJson);
        }
    }
}
