/*
 * Maps each SpriteModel to one loaded SpriteMap for lookup by actors; add throws on a key already
 * present, and every lookup form gives null instead of throwing when a key is missing.
 */
using System.Collections.Generic;

namespace lolKitty
{
    class SpriteMapRegister
    {
        Dictionary<SpriteModel, SpriteMap> mList;

        public SpriteMapRegister()
        {
            mList = new Dictionary<SpriteModel, SpriteMap>();
        }

        public void add(SpriteModel key, SpriteMap spriteMap)
        {
            mList.Add(key, spriteMap);
        }

        public void removeAll()
        {
            mList.Clear();
        }

        /// <summary>
        /// Reports whether the key exists, and sets the out value to null when it does not.
        /// </summary>
        public bool get(SpriteModel key, out SpriteMap spriteMap)
        {
            if(mList.ContainsKey(key))
            {
                spriteMap = mList[key];
                return true;
            }

            spriteMap = null;
            return false;
        }

        public SpriteMap get(SpriteModel key)
        {
            SpriteMap value = null;
            mList.TryGetValue(key, out value);
            return value;
        }

        public SpriteMap this[SpriteModel key]
        {
            get { return get(key); }
        }
    }
}
