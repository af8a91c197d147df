/*
 * Walks every node of each given model tree and collects property column names, plus a mapping for
 * property names that occur under more than one property group on the same node. Begin runs the
 * producer on the calling thread: it enumerates nodes depth first and pushes fixed-size chunks
 * into a bounded queue. Between one and four worker tasks drain that queue, each into its own
 * accumulator, and the accumulators are merged only after all workers have finished. Progress goes
 * to a window handle and is throttled under a lock. After a successful run the result is also
 * copied into Param.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SOLRIFEN.Progress;
using eZReportor;
using IntermediateFormat;

namespace eZReportor
{
    /// <summary>
    /// Bundles a scene root, the model handles and the collected fields. Because it is a struct,
    /// any copy still shares the same list and dictionary instances.
    /// </summary>
    public struct FuncParam
    {
        public IntPtr root { get; set; } //场景树根节点
        public List<IntPtr> ModelHandler { get; set; } //模型树集合
        public string modelName { get; set; }
        public List<String> PropertyField { get; set; } //属性字段名
        public Dictionary<string, List<KeyValuePair<string, string>>> sameNameCorrspondence { get; set; } //同名属性关系
        /// <summary>
        /// Chaining to this() zero-fills the auto-property backing fields before they are assigned.
        /// It also creates an empty list and dictionary, so Begin can add to them straight away.
        /// </summary>
        public FuncParam(IntPtr root, List<IntPtr> modelHandler)
            : this()
        {
            this.root = root;
            this.ModelHandler = modelHandler;
            PropertyField = new List<string>();
            sameNameCorrspondence = new Dictionary<string, List<KeyValuePair<string, string>>>(StringComparer.Ordinal);
            modelName = string.Empty;
        }
    }
    public class MulitTree
    {
        /// <summary>
        /// Nodes per queue item. With four workers the queue holds at most 8 chunks, so at most
        /// 24000 node handles wait between producer and workers.
        /// </summary>
        private const int NodeChunkSize = 3000;
        /// <summary>
        /// Minimum gap between two progress messages that are not forced.
        /// </summary>
        private const long ProgressUpdateIntervalMilliseconds = 100;

        /// <summary>
        /// PublishProgress runs on every worker thread, so this lock guards the stopwatch and the
        /// two last-published fields below.
        /// </summary>
        private readonly object progressLock = new object();
        private readonly Stopwatch progressStopwatch = new Stopwatch();

        private FuncParam param;
        /// <summary>
        /// Set before any worker starts and never below 1. It serves as the progress maximum and as
        /// the threshold that forces a progress update.
        /// </summary>
        private long allChildCount = 0;
        /// <summary>
        /// Shared by all workers and changed only through Interlocked.
        /// </summary>
        private long processedNodeCount = 0;
        private long lastProgressUpdateMilliseconds = 0;
        /// <summary>
        /// Starts at -1 so that the first progress value, which is at least 1, always counts as an
        /// increase.
        /// </summary>
        private int lastPublishedProgressValue = -1;

        public IntPtr ProgressWindowHandler { get; set; }

        /// <summary>
        /// The getter returns a copy of the struct, but PropertyField and sameNameCorrspondence
        /// inside the copy are the same objects Begin filled.
        /// </summary>
        public FuncParam Param
        {
            get { return param; }
            set { param = value; }
        }

        /// <summary>
        /// 并行遍历当前 TXC 文件中全部模型树，并统计属性字段及同名属性映射。
        /// </summary>
        /// <param name="modelHandlers">TXC 文件解析出的模型树句柄集合。</param>
        /// <param name="cancellationToken">加载窗口取消令牌，用于在用户取消或加载失败时停止后台任务。</param>
        /// <returns>返回模型属性解析结果。</returns>
        public ModelParseResult Begin(IList<IntPtr> modelHandlers, CancellationToken cancellationToken)
        {
            // Rejects null or empty input before any progress state or window message is touched.
            if (modelHandlers == null || modelHandlers.Count == 0)
            {
                throw new ArgumentException("模型句柄集合不能为空", "modelHandlers");
            }

            ResetProgress();
            // Nodes are counted before parsing so the progress maximum is known in advance. This
            // also fails early on a zero scene root.
            allChildCount = GetAllNodeCount(modelHandlers, cancellationToken);
            int progressMaximum = ClampToProgressRange(allChildCount);
            WinApi.sendStateMessage(ProgressWindowHandler, (int)SOLRIFEN.Progress.Common.ST.SetProgressMax, string.Empty, progressMaximum);

            // Gives one worker per processor, capped at four. For example, 8 cores give 4 workers
            // and 2 cores give 2.
            int workerCount = Math.Max(1, Math.Min(Environment.ProcessorCount, 4));
            // Each worker owns one accumulator, so CollectNodeProperties can write to it without
            // locking.
            WorkerParseAccumulator[] accumulators = new WorkerParseAccumulator[workerCount];
            Task[] workers = new Task[workerCount];
            Exception firstWorkerException = null;
            object exceptionLock = new object();

            // The linked source lets a failing worker or producer stop everyone without cancelling
            // the caller's token. The queue capacity of workerCount * 2 makes the producer block
            // whenever the workers fall behind.
            using (CancellationTokenSource linkedCancellation = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
            using (BlockingCollection<List<IntPtr>> queue = new BlockingCollection<List<IntPtr>>(workerCount * 2))
            {
                for (int workerIndex = 0; workerIndex < workerCount; workerIndex++)
                {
                    // Copies the loop variable so each lambda captures its own index, not the
                    // final value of workerIndex.
                    int currentWorkerIndex = workerIndex;
                    accumulators[currentWorkerIndex] = new WorkerParseAccumulator();
                    // Passing CancellationToken.None means the task body always starts, and it
                    // handles cancellation itself.
                    workers[currentWorkerIndex] = Task.Factory.StartNew(
                        () =>
                        {
                            try
                            {
                                // A plain cancellation is swallowed here because the caller's
                                // token is checked after WaitAll. Any other exception keeps only
                                // the first error and then cancels the linked source, so the
                                // producer and the other workers stop too.
                                ProcessQueue(queue, accumulators[currentWorkerIndex], linkedCancellation.Token);
                            }
                            catch (OperationCanceledException)
                            {
                            }
                            catch (Exception exception)
                            {
                                lock (exceptionLock)
                                {
                                    if (firstWorkerException == null)
                                    {
                                        firstWorkerException = exception;
                                    }
                                }
                                linkedCancellation.Cancel();
                            }
                        },
                        CancellationToken.None,
                        TaskCreationOptions.None,
                        TaskScheduler.Default);
                }

                // A cancellation seen by the producer counts as an error only when the caller's
                // token was not cancelled, which means the linked source was cancelled by a worker
                // failure.
                Exception producerException = null;
                try
                {
                    ProduceNodeChunks(modelHandlers, queue, linkedCancellation.Token);
                }
                catch (OperationCanceledException canceledException)
                {
                    if (!cancellationToken.IsCancellationRequested)
                    {
                        producerException = canceledException;
                    }
                }
                catch (Exception exception)
                {
                    producerException = exception;
                    linkedCancellation.Cancel();
                }
                finally
                {
                    // Runs even on failure. Without CompleteAdding the workers' consuming loops
                    // would never end and WaitAll would hang.
                    queue.CompleteAdding();
                }

                try
                {
                    Task.WaitAll(workers);
                }
                catch (AggregateException aggregateException)
                {
                    // Keeps a worker-recorded error in preference to the first fault reported by
                    // the tasks.
                    if (firstWorkerException == null)
                    {
                        firstWorkerException = aggregateException.Flatten().InnerExceptions.First();
                    }
                }

                // Sets the order in which errors are reported: caller cancellation first, then a
                // worker error, then a producer error.
                cancellationToken.ThrowIfCancellationRequested();
                if (firstWorkerException != null)
                {
                    throw new InvalidOperationException("模型节点属性解析失败", firstWorkerException);
                }
                if (producerException != null)
                {
                    throw new InvalidOperationException("模型节点遍历失败", producerException);
                }
            }

            // Merging happens only after every worker has finished, so the accumulators are no
            // longer being written.
            ModelParseResult result = MergeResults(accumulators);
            // Interlocked.Read keeps the 64-bit read atomic on 32-bit processes as well.
            result.ProcessedNodeCount = Interlocked.Read(ref processedNodeCount);
            // Forced, so the final count is shown even if the last update was under 100 ms ago.
            PublishProgress(result.ProcessedNodeCount, string.Empty, true);

            // Param's root comes from the first model handle only, while all handles are copied
            // into a new list.
            IntPtr root = IntermediateFormatAPI.If_GetSceneRoot(modelHandlers[0]);
            param = new FuncParam(root, new List<IntPtr>(modelHandlers));
            param.PropertyField.AddRange(result.PropertyFields);
            foreach (KeyValuePair<string, List<KeyValuePair<string, string>>> pair in result.SameNameCorrespondence)
            {
                // Copies each mapping list, so Param and the returned result do not share list
                // instances.
                param.sameNameCorrspondence[pair.Key] = new List<KeyValuePair<string, string>>(pair.Value);
            }

            return result;
        }

        /// <summary>
        /// One chunk is carried across model boundaries, so a chunk can mix nodes from different
        /// models. Only full chunks are sent inside the loop. For example, 7000 nodes in total are
        /// sent as 3000, 3000 and 1000.
        /// </summary>
        private void ProduceNodeChunks(IList<IntPtr> modelHandlers, BlockingCollection<List<IntPtr>> queue, CancellationToken cancellationToken)
        {
            List<IntPtr> chunk = new List<IntPtr>(NodeChunkSize);
            foreach (IntPtr modelHandler in modelHandlers)
            {
                cancellationToken.ThrowIfCancellationRequested();
                IntPtr root = IntermediateFormatAPI.If_GetSceneRoot(modelHandler);
                if (root == IntPtr.Zero)
                {
                    throw new InvalidOperationException("If_GetSceneRoot returned zero");
                }

                foreach (IntPtr node in EnumerateNodesDepthFirst(root, cancellationToken))
                {
                    chunk.Add(node);
                    if (chunk.Count >= NodeChunkSize)
                    {
                        // Blocks while the queue is full. The token lets a worker failure or the
                        // caller end that wait.
                        queue.Add(chunk, cancellationToken);
                        // A new list is needed because the worker now owns the one just queued.
                        chunk = new List<IntPtr>(NodeChunkSize);
                    }
                }
            }

            if (chunk.Count > 0)
            {
                queue.Add(chunk, cancellationToken);
            }
        }

        /// <summary>
        /// A lazy pre-order walk, so cancellation is checked each time the consumer asks for the
        /// next node. For a root A with children B and C, where B has a child D, it yields A, B, D,
        /// C.
        /// </summary>
        private static IEnumerable<IntPtr> EnumerateNodesDepthFirst(IntPtr root, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            yield return root;

            // 用显式栈进行先序非递归遍历，避免递归迭代器的深层 MoveNext 调用链。
            Stack<TraversalFrame> traversalStack = new Stack<TraversalFrame>();
            // The root's children are queried only after the root has been yielded. Each child's
            // own count is read only when the consumer resumes after that child.
            uint rootChildCount = IntermediateFormatAPI.If_GetChildCount(root);
            if (rootChildCount > 0)
            {
                traversalStack.Push(new TraversalFrame { Node = root, ChildCount = rootChildCount, NextChildIndex = 0 });
            }

            while (traversalStack.Count > 0)
            {
                cancellationToken.ThrowIfCancellationRequested();
                // TraversalFrame is a struct, so the popped copy is advanced and pushed back.
                // Without the push back, the parent's next index would be lost.
                TraversalFrame frame = traversalStack.Pop();
                if (frame.NextChildIndex >= frame.ChildCount)
                {
                    continue;
                }

                uint childIndex = frame.NextChildIndex;
                frame.NextChildIndex++;
                traversalStack.Push(frame);

                IntPtr child = IntermediateFormatAPI.If_GetChildNode(frame.Node, childIndex);
                if (child == IntPtr.Zero)
                {
                    throw new InvalidOperationException("If_GetChildNode returned zero");
                }

                yield return child;

                uint grandChildCount = IntermediateFormatAPI.If_GetChildCount(child);
                if (grandChildCount > 0)
                {
                    // The child frame is pushed above its parent, so the child's whole subtree is
                    // yielded before the parent's next sibling.
                    traversalStack.Push(new TraversalFrame { Node = child, ChildCount = grandChildCount, NextChildIndex = 0 });
                }
            }
        }

        private void ProcessQueue(BlockingCollection<List<IntPtr>> queue, WorkerParseAccumulator accumulator, CancellationToken cancellationToken)
        {
            // The loop ends once the queue is completed and empty. It throws when the linked token
            // is cancelled.
            foreach (List<IntPtr> chunk in queue.GetConsumingEnumerable(cancellationToken))
            {
                cancellationToken.ThrowIfCancellationRequested();
                for (int index = 0; index < chunk.Count; index++)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    CollectNodeProperties(chunk[index], accumulator, cancellationToken);
                }

                // Interlocked.Add returns the new total across all workers, and that total drives
                // the shared progress.
                long processed = Interlocked.Add(ref processedNodeCount, chunk.Count);
                // The name of the chunk's first node is shown as the node currently being
                // processed.
                string nodeName = chunk.Count > 0 ? IntermediateFormatAPI.If_GetNodeName(chunk[0]) : string.Empty;
                // Forces an update once the shared total reaches or passes the counted node total.
                PublishProgress(processed, nodeName, processed >= allChildCount);
            }
        }

        /// <summary>
        /// Finds same-name properties one node at a time. The map from property name to group names
        /// is local, so a name counts as duplicated only when it appears in several groups of the
        /// same node.
        /// </summary>
        private static void CollectNodeProperties(IntPtr node, WorkerParseAccumulator accumulator, CancellationToken cancellationToken)
        {
            Dictionary<string, HashSet<string>> propertyOccurrences = new Dictionary<string, HashSet<string>>(StringComparer.Ordinal);
            string propertyName = null;
            string propertyValue = null;
            uint propertyGroupCount = IntermediateFormatAPI.If_GetNodePropertyGroupCount(node);
            for (uint groupIndex = 0; groupIndex < propertyGroupCount; groupIndex++)
            {
                cancellationToken.ThrowIfCancellationRequested();
                IntPtr propertyGroup = IntermediateFormatAPI.If_GetNodePropertyGroup(node, groupIndex);
                if (propertyGroup == IntPtr.Zero)
                {
                    // A null group handle, an empty group name or an empty property name aborts
                    // the whole parse.
                    throw new InvalidOperationException(string.Format("节点 '{0}' 的第 {1} 个属性组句柄为空", IntermediateFormatAPI.If_GetNodeName(node), groupIndex));
                }

                string groupName = IntermediateFormatAPI.If_GetPropertyGroupName(propertyGroup);
                if (string.IsNullOrEmpty(groupName))
                {
                    throw new InvalidOperationException(string.Format("节点 '{0}' 的第 {1} 个属性组名称为空", IntermediateFormatAPI.If_GetNodeName(node), groupIndex));
                }

                int propertyCount = IntermediateFormatAPI.If_GetPropertyGroupKeyValueCount(propertyGroup);
                for (int propertyIndex = 0; propertyIndex < propertyCount; propertyIndex++)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    IntermediateFormatAPI.If_GetPropertyGroupKeyValue(propertyGroup, propertyIndex, out propertyName, out propertyValue);
                    if (string.IsNullOrEmpty(propertyName))
                    {
                        throw new InvalidOperationException("模型属性名为空");
                    }

                    HashSet<string> groupNames;
                    if (!propertyOccurrences.TryGetValue(propertyName, out groupNames))
                    {
                        groupNames = new HashSet<string>(StringComparer.Ordinal);
                        propertyOccurrences.Add(propertyName, groupNames);
                    }
                    groupNames.Add(groupName);
                }
            }

            // A name found in one group becomes a plain field. For example, a node with "Size" in
            // groups "Geo" and "Mat" instead adds Geo_Size and Mat_Size, with the mapping Size →
            // (Geo, Geo_Size), (Mat, Mat_Size).
            foreach (KeyValuePair<string, HashSet<string>> pair in propertyOccurrences)
            {
                if (pair.Value.Count == 1)
                {
                    accumulator.PropertyFields.Add(pair.Key);
                    continue;
                }

                // Removes the plain name only from this worker's set. MergeResults repeats the
                // removal across all workers, because a later node here or another worker can add
                // the plain name again.
                accumulator.PropertyFields.Remove(pair.Key);
                HashSet<KeyValuePair<string, string>> mappings;
                if (!accumulator.SameNameMappings.TryGetValue(pair.Key, out mappings))
                {
                    mappings = new HashSet<KeyValuePair<string, string>>();
                    accumulator.SameNameMappings.Add(pair.Key, mappings);
                }

                foreach (string groupName in pair.Value)
                {
                    string displayColumnName = groupName + "_" + pair.Key;
                    accumulator.PropertyFields.Add(displayColumnName);
                    mappings.Add(new KeyValuePair<string, string>(groupName, displayColumnName));
                }
            }
        }

        /// <summary>
        /// Unions every worker's fields and mappings. It then drops each mapped property name from
        /// the plain fields, whichever worker added it, and adds that name's composed columns.
        /// </summary>
        private static ModelParseResult MergeResults(WorkerParseAccumulator[] accumulators)
        {
            HashSet<string> resultPropertyFields = new HashSet<string>(StringComparer.Ordinal);
            Dictionary<string, HashSet<KeyValuePair<string, string>>> mergedMappings = new Dictionary<string, HashSet<KeyValuePair<string, string>>>(StringComparer.Ordinal);

            foreach (WorkerParseAccumulator accumulator in accumulators)
            {
                resultPropertyFields.UnionWith(accumulator.PropertyFields);
                foreach (KeyValuePair<string, HashSet<KeyValuePair<string, string>>> pair in accumulator.SameNameMappings)
                {
                    HashSet<KeyValuePair<string, string>> target;
                    if (!mergedMappings.TryGetValue(pair.Key, out target))
                    {
                        target = new HashSet<KeyValuePair<string, string>>();
                        mergedMappings.Add(pair.Key, target);
                    }
                    target.UnionWith(pair.Value);
                }
            }

            ModelParseResult result = new ModelParseResult();
            foreach (KeyValuePair<string, HashSet<KeyValuePair<string, string>>> pair in mergedMappings)
            {
                // 只要任一节点同时出现多个属性组下的同名属性，就把这组属性从直接字段中移除。
                resultPropertyFields.Remove(pair.Key);

                // 稳定排序保证同一 TXC 数据每次生成的映射顺序一致。
                List<KeyValuePair<string, string>> sortedMappings = pair.Value
                    .OrderBy(mapping => mapping.Key, StringComparer.Ordinal)
                    .ThenBy(mapping => mapping.Value, StringComparer.Ordinal)
                    .ToList();
                // Sorted by group name and then column name, so the order does not depend on how
                // chunks were spread across workers.
                result.SameNameCorrespondence[pair.Key] = sortedMappings;
                foreach (KeyValuePair<string, string> mapping in sortedMappings)
                {
                    resultPropertyFields.Add(mapping.Value);
                }
            }

            // The ordinal sort gives the same column order for the same data on every run.
            result.PropertyFields = resultPropertyFields.OrderBy(item => item, StringComparer.Ordinal).ToList();
            return result;
        }

        /// <summary>
        /// Sums the node counts reported for each scene root. Math.Max keeps the result at least 1,
        /// so the progress maximum is never zero.
        /// </summary>
        private long GetAllNodeCount(IList<IntPtr> modelHandlers, CancellationToken cancellationToken)
        {
            long nodeCount = 0;
            foreach (IntPtr modelHandler in modelHandlers)
            {
                cancellationToken.ThrowIfCancellationRequested();
                IntPtr root = IntermediateFormatAPI.If_GetSceneRoot(modelHandler);
                if (root == IntPtr.Zero)
                {
                    throw new InvalidOperationException("If_GetSceneRoot returned zero");
                }
                nodeCount += IntermediateFormatAPI.If_GetNodeCount(root);
            }
            return Math.Max(1, nodeCount);
        }

        /// <summary>
        /// Restarts the stopwatch so throttling intervals are measured from the start of this run.
        /// </summary>
        private void ResetProgress()
        {
            Interlocked.Exchange(ref processedNodeCount, 0);
            lock (progressLock)
            {
                lastProgressUpdateMilliseconds = 0;
                lastPublishedProgressValue = -1;
                progressStopwatch.Reset();
                progressStopwatch.Start();
            }
        }

        /// <summary>
        /// An unforced call is dropped unless the value has grown and at least 100 ms have passed.
        /// For example, after publishing 6000 at 250 ms, a call at 320 ms with 9000 is skipped.
        /// </summary>
        private void PublishProgress(long processed, string nodeName, bool force)
        {
            int progressValue = ClampToProgressRange(processed);
            lock (progressLock)
            {
                long elapsed = progressStopwatch.ElapsedMilliseconds;
                if (!force && (progressValue <= lastPublishedProgressValue || elapsed - lastProgressUpdateMilliseconds < ProgressUpdateIntervalMilliseconds))
                {
                    return;
                }

                lastPublishedProgressValue = progressValue;
                lastProgressUpdateMilliseconds = elapsed;
                try
                {
                    // Sent inside the lock, so messages go out in publish order. In the format,
                    // {0} is the total node count and {1} is the node name.
                    WinApi.sendStateMessage(
                        ProgressWindowHandler,
                        (int)SOLRIFEN.Progress.Common.ST.SetDetailText,
                        string.Format(Program.GetString("N110", "总共有{0}个节点") + ";" + Program.GetString("N121", "当前正在处理:{1}"), allChildCount, nodeName),
                        1);
                    WinApi.sendStateMessage(ProgressWindowHandler, (int)SOLRIFEN.Progress.Common.ST.SetProgress, string.Empty, progressValue);
                }
                catch (Exception exception)
                {
                    // Send failures are logged, not rethrown, so a progress failure never fails
                    // the parse.
                    Program.AppendToLog("更新模型加载进度失败: " + exception.Message);
                }
            }
        }

        /// <summary>
        /// Maps a count into the int range used by the progress messages. For example, 0 gives 1
        /// and 5,000,000,000 gives 2147483647.
        /// </summary>
        private static int ClampToProgressRange(long value)
        {
            if (value <= 0)
            {
                return 1;
            }
            return value > Int32.MaxValue ? Int32.MaxValue : (int)value;
        }

        /// <summary>
        /// Belongs to exactly one worker, so plain collections are used here. The private setters
        /// keep each collection instance fixed.
        /// </summary>
        private sealed class WorkerParseAccumulator
        {
            public WorkerParseAccumulator()
            {
                PropertyFields = new HashSet<string>(StringComparer.Ordinal);
                SameNameMappings = new Dictionary<string, HashSet<KeyValuePair<string, string>>>(StringComparer.Ordinal);
            }

            public HashSet<string> PropertyFields { get; private set; }
            public Dictionary<string, HashSet<KeyValuePair<string, string>>> SameNameMappings { get; private set; }
        }

        /// <summary>
        /// A mutable struct, so the stack holds copies. Changes take effect only when a frame is
        /// pushed back.
        /// </summary>
        private struct TraversalFrame
        {
            public IntPtr Node;
            public uint ChildCount;
            public uint NextChildIndex;
        }
    }
}
