/*
 * Collects validation issues for asset connector properties in the order they are added. ToString
 * turns them into a numbered, localized text block. Callers add issues with AddIssue and reset the
 * list with Clear before validating again.
 */
using System.Collections.Generic;
using System.Text;

using Autodesk.Factory.Common.Properties;

namespace Autodesk.Factory.Common.MachineKit
{
    internal class AssetConnectorPropertyValidatingResult
    {
        public IEnumerable<AssetConnectorPropertyValidatingIssue> AssetConnectorPropertyValidatingIssues
        {
            get { return m_assetConnectorPropertyValidatingIssue; }
        }

        internal void AddIssue(AssetConnectorPropertyValidatingIssue issue)
        {
            m_assetConnectorPropertyValidatingIssue.Add(issue);
        }
        internal void Clear()
        {
            m_assetConnectorPropertyValidatingIssue.Clear();
        }


        private List<AssetConnectorPropertyValidatingIssue> m_assetConnectorPropertyValidatingIssue = 
            new List<AssetConnectorPropertyValidatingIssue>();

        /// <summary>
        /// Numbering starts at 1 and goes up by one for each issue. Each line comes from a resource
        /// format string that receives the number and the message, so two issues give two lines
        /// numbered 1 and 2. With no issues, the result is an empty string.
        /// </summary>
        public override string ToString()
        {
            var stringBuilder = new StringBuilder();
            int issueNumber = 1;
            foreach (var assetConnectorPropertyValidatingIssue in AssetConnectorPropertyValidatingIssues)
            {
                string issueLine = string.Format (System.Globalization.CultureInfo.CurrentCulture , Resources.ValidationIssueNumAndMessage, 
                    issueNumber++, assetConnectorPropertyValidatingIssue.IssueMessage);
                stringBuilder.AppendLine(issueLine);
            }
            return stringBuilder.ToString();
        }
    }

    internal class AssetConnectorPropertyValidatingIssue
    {
        public AssetConnectorPropertyValidatingIssue()
        {
            IssueType = IssueType.None;
        }

        public IssueType IssueType { get; set; }
        public string IssueMessage { get; set; }
    }

}
