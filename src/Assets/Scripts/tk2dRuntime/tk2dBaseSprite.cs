using UnityEngine;

namespace tk2dRuntime
{
    /// <summary>
    /// Call UsesSpriteCollection on implementors when loading a scene.
    /// If it returns true when given a spriteCollection, call ForceBuild in same frame before scene is activated
    /// </summary>
    public interface ISpriteCollectionForceBuild
    {
        bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);
        void ForceBuild();
    }
}
