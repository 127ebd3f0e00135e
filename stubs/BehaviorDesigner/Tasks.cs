// Stand-in for Behavior Designer's task classes (BehaviorDesigner.Runtime.Tasks): the base Task with the
// lifecycle the game's tasks override, Action, Conditional and TaskStatus. Behavior runs them.
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    public enum TaskStatus { Inactive, Failure, Success, Running }

    public abstract class Task
    {
        protected GameObject gameObject;
        protected Transform transform;

        internal void Bind(GameObject go) { gameObject = go; transform = go.transform; }

        public virtual void OnAwake() { }
        public virtual void OnStart() { }
        public virtual TaskStatus OnUpdate() { return TaskStatus.Success; }
        // Never called while the tree runs (as in the real library, it belongs to the editor).
        public virtual void OnReset() { }

        protected GameObject GetDefaultGameObject(GameObject go) { return go == null ? gameObject : go; }
    }

    public abstract class Action : Task { }

    public abstract class Conditional : Task { }
}
