using System;
using System.Collections.Generic;
using Rufini.Actions;

namespace Rufini.ScriptData
{
    /// <summary>
    /// A named, ordered list of actions.
    /// </summary>
    public class Script
    {
        private static readonly string IF = "If";
        private static readonly string ELSE = "Else";
        private static readonly string END_IF = "End If";

        public string Name { get; set; }
        public List<RufiniAction> Actions { get; }

        public Script(string name)
        {
            this.Name = name;
            this.Actions = new List<RufiniAction>();
        }

        public void InsertAction(int index, RufiniAction action)
        {
            this.Actions.Insert(index, action);
        }

        public void RemoveAction(RufiniAction action)
        {
            this.Actions.Remove(action);
        }

        /// <summary>
        /// The script list shows the name, also after MainForm resets its data source, which
        /// clears the list's DisplayMember.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// The actions after an If stand one level deeper, up to its End If, which stands at the
        /// If's level again; an Else stands at the If's level and splits the block. A stray End If
        /// never takes the level below zero.
        /// </summary>
        public void SetBlockLevels()
        {
            int level = 0;
            foreach (RufiniAction action in this.Actions)
            {
                if (action.Name == END_IF || action.Name == ELSE)
                {
                    level = Math.Max(0, level - 1);
                }
                action.BlockLevel = level;
                if (action.Name == IF || action.Name == ELSE)
                {
                    level++;
                }
            }
        }
    }
}
