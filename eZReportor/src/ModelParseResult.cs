using System;
using System.Collections.Generic;

namespace eZReportor
{
    /// <summary>
    /// 模型属性解析结果
    /// </summary>
    public sealed class ModelParseResult
    {
        /// <summary>
        /// Both collections start empty and compare keys ordinally, so names that differ only in
        /// case stay apart.
        /// </summary>
        public ModelParseResult()
        {
            // Holds plain property names plus "group_property" columns for names found under
            // several groups.
            PropertyFields = new List<string>();
            // Empty when no node carries the same property name under more than one group.
            SameNameCorrespondence = new Dictionary<string, List<KeyValuePair<string, string>>>(StringComparer.Ordinal);
        }

        /// <summary>
        /// 属性字段名称，每个字段都来自唯一属性键。
        /// </summary>
        public List<string> PropertyFields { get; set; }

        /// <summary>
        /// 同名属性映射，Key 为原始属性键，Value 为 属性组名称_属性名称 构成的展示列及其来源。
        /// </summary>
        public Dictionary<string, List<KeyValuePair<string, string>>> SameNameCorrespondence { get; set; }

        /// <summary>
        /// 已处理节点数量。
        /// </summary>
        public long ProcessedNodeCount { get; set; }
    }
}
