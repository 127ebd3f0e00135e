// Stand-in for Behavior Designer's runtime (BehaviorDesigner.Runtime): ExternalBehaviorTree (a tree asset
// read from Resources) and Behavior/BehaviorTree, a small runner that builds the tree's tasks by name and
// ticks it once per Update.
// Tree asset: Assets/Resources/<path>.asset = {"type":"BehaviorDesigner.Runtime.ExternalBehaviorTree",
// "fields":{"root":NODE}}, NODE = {"type":"Selector"|"Sequence"|<task class name>, "abort":"Self"|
// "LowerPriority"|"Both" (composites, optional), "children":[NODE...]}.
// Semantics: a Sequence runs its children until one fails, a Selector until one succeeds; a Running child
// is resumed on the next tick. Conditional aborts: while a later child runs, a composite with Self
// re-evaluates its own conditional children before it, and a composite with LowerPriority re-evaluates its
// leading conditional children; when one returns another status than last time, the running branch is
// dropped and the composite goes on from that child. A conditional child is a Conditional task or a
// composite made only of conditional children.
using System;
using System.Collections.Generic;
using System.Linq;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    public class TreeNode
    {
        public string type;
        public string abort;
        public List<TreeNode> children;
    }

    public class ExternalBehaviorTree : ScriptableObject
    {
        public TreeNode root;
    }

    public class Behavior : MonoBehaviour
    {
        public ExternalBehaviorTree ExternalBehavior;
        public bool RestartWhenComplete;

        class Node
        {
            public Task task;
            public bool sequence, cond, selfAbort, lowerAbort, started;
            public List<Node> kids = new List<Node>();
            public int index = -1; // running child of a composite, -1 when not running
            public TaskStatus last;
        }

        Node root;
        readonly List<Task> tasks = new List<Task>();
        bool running, complete;

        public void EnableBehavior()
        {
            if (root == null && ExternalBehavior != null && ExternalBehavior.root != null)
            {
                root = Build(ExternalBehavior.root);
                foreach (Task t in tasks) t.OnAwake();
            }
            running = root != null;
        }

        // pause keeps the running branch for the next EnableBehavior.
        public void DisableBehavior(bool pause)
        {
            running = false;
        }

        void Update()
        {
            if (!running || (complete && !RestartWhenComplete)) return;
            complete = Tick(root) != TaskStatus.Running;
        }

        Node Build(TreeNode d)
        {
            var n = new Node();
            if (d.type == "Sequence" || d.type == "Selector")
            {
                n.sequence = d.type == "Sequence";
                n.selfAbort = d.abort == "Self" || d.abort == "Both";
                n.lowerAbort = d.abort == "LowerPriority" || d.abort == "Both";
                foreach (TreeNode c in d.children ?? new List<TreeNode>()) n.kids.Add(Build(c));
                n.cond = n.kids.Count > 0 && n.kids.All(k => k.cond);
                return n;
            }
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(d.type)).FirstOrDefault(t => t != null);
            if (type == null || !typeof(Task).IsAssignableFrom(type)) throw new Exception("Behavior tree: unknown task " + d.type);
            n.task = (Task)Activator.CreateInstance(type);
            n.task.Bind(gameObject);
            n.cond = n.task is Conditional;
            tasks.Add(n.task);
            return n;
        }

        TaskStatus Tick(Node n)
        {
            if (n.task != null)
            {
                if (!n.started) { n.started = true; n.task.OnStart(); }
                TaskStatus s = n.task.OnUpdate();
                if (s != TaskStatus.Running) n.started = false;
                return n.last = s;
            }
            TaskStatus stop = n.sequence ? TaskStatus.Failure : TaskStatus.Success;
            TaskStatus? pending = null;
            int i = Math.Max(n.index, 0);
            if (n.index > 0)
            {
                for (int k = 0; k < i && pending == null; k++)
                {
                    Node c = n.kids[k];
                    if (n.selfAbort && c.cond)
                    {
                        TaskStatus before = c.last, s = Tick(c);
                        if (s != before) { Abort(n.kids[i]); i = k; pending = s; }
                    }
                    else if (c.lowerAbort && Changed(c)) { Abort(n.kids[i]); i = k; }
                }
            }
            for (; i < n.kids.Count; i++)
            {
                TaskStatus s = pending ?? Tick(n.kids[i]);
                pending = null;
                if (s == TaskStatus.Running) { n.index = i; return n.last = s; }
                if (s == stop) { n.index = -1; return n.last = s; }
            }
            n.index = -1;
            return n.last = n.sequence ? TaskStatus.Success : TaskStatus.Failure;
        }

        // Re-evaluates a composite's leading conditional children; true when one answers differently.
        bool Changed(Node n)
        {
            TaskStatus stop = n.sequence ? TaskStatus.Failure : TaskStatus.Success;
            foreach (Node c in n.kids)
            {
                if (!c.cond) break;
                TaskStatus before = c.last, s = Tick(c);
                if (s != before) return true;
                if (s == stop) break;
            }
            return false;
        }

        void Abort(Node n)
        {
            n.started = false;
            if (n.index >= 0) { Abort(n.kids[n.index]); n.index = -1; }
        }
    }

    public class BehaviorTree : Behavior { }
}
