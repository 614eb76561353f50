/*
 * Row of sNumGnomes MexicanGnome hazards triggered as a travelling wave: startWave picks an end of
 * the row, and each update advances every gnome and tells the gnome at the current wave index to
 * attack, moving the index one step per delay interval until it runs off either end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace lolKitty
{
    class MexicanGnomeList
    {
        Scene mScene;
        static int sNumGnomes = 20;

        List<MexicanGnome> mMexicanGnomeList = new List<MexicanGnome>();
        float mDelay = 0.2f;
        bool mDoWave;
        int mWaveDirection;
        int mWaveIndex;
        float mWaveCounter;

        public MexicanGnomeList(Scene scene, float leftX, float rightX, float positionY)
        {
            mScene = scene;
            Vector2 position = new Vector2(leftX, positionY + 520f);
            // Gnomes are spaced evenly from leftX, the last one an interval short of rightX; for
            // leftX 0 and rightX 2000 the interval is 100 and gnomes sit at 0 through 1900.
            float interval = (rightX - leftX) / sNumGnomes;            
            for (int i = 0; i < sNumGnomes; i++)
            {
                mMexicanGnomeList.Add(new MexicanGnome(position, scene));
                position.X += interval;
            }
            
        }

        private bool okToStartWave()
        {
            foreach(MexicanGnome gnome in mMexicanGnomeList)
            {
                if(!gnome.isIdle())
                    return false;
            }
            return true;
        }

        public void startWave(int dir, float delay)
        {
            if (mDoWave)
                return;

            // A new wave waits until every gnome has finished its previous cycle.
            if(!okToStartWave())
                return;

            mScene.mAudioMgr.playAndDispose("mexicangnome_whoosh");
            mDoWave = true;
            mWaveDirection = dir;
            if(mWaveDirection == -1)
                mWaveIndex = mMexicanGnomeList.Count - 1;
            else
                mWaveIndex = 0;
            mDelay = delay;
            mWaveCounter = delay;
        }

        public void update(GameTime time)
        {
            int i = 0;
            foreach (MexicanGnome gnome in mMexicanGnomeList)
            {
                gnome.update(time);
                if(mDoWave)
                {
                    // attack() acts only on an idle gnome, so repeating it each frame while the
                    // index rests here starts one attack.
                    if(mWaveIndex == i)
                    {
                        gnome.attack(time);
                    }
                }
                i++;
            }

            if (mDoWave)
            {
                mWaveCounter -= (float)time.ElapsedGameTime.TotalSeconds;
                if (mWaveCounter < 0f)
                {
                    mWaveCounter = mDelay;
                    // With delay 0.2 and 20 gnomes the wave crosses the row in about 4 seconds.
                    mWaveIndex += mWaveDirection;
                    if (mWaveIndex < 0)
                        mDoWave = false;
                    if(mWaveIndex >= mMexicanGnomeList.Count)
                        mDoWave = false;
                }
            }
        }

        public void draw(SpriteBatch sb)
        {
            foreach (Actor a in mMexicanGnomeList)
            {
                a.draw(sb);
            }
        }
    }
}
