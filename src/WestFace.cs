/*
 * Sets up a head that keeps the base 100 by 100 hit box, uses its own sprite map with
 * mIdleDuration 14, and fires eight shots 0.1 s apart from 0,120 off its origin, straight left at
 * -2.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace lolKitty
{
class WestFace : EnemyJalranoFace
{
    public WestFace(Vector2 position, Scene scene, EnemyJalrano jalrano) : base(position, scene, jalrano)
    {
        mSpriteHead = new Sprite();
        mSpriteHead.calibrateDir(Direction.Left);
        mSpriteHead.setOrigin(mOriginPosition);
        mSpriteHead.setLocalPositions( new Vector2(0,0), new Vector2(0,0));
        mSpriteHead.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.jalranoFaceM));
        mSpriteHead.frameMgr.stop();

        mIdleDuration = 14;
        mAttackPauseDuration = 0.1f;
        mMaxProjectiles = 8;


        mBloodParticles.setLocalPositions(new Vector2(0,0), new Vector2(40,100));
    }

    public override void createProjectile(float burstFraction)
    {
        // The sound marks only the first shot of each volley.
        if(!mRoaring)
        {
            mScene.mAudioMgr.playAndDispose("jalrano_head_4");
        }

        Projectile a = new DirectionalProjectile(mOriginPosition + new Vector2(0,120),
                Direction.Left, new Vector2(-2,0), mScene, SpriteModel.cBall, SpriteModel.cBurst);
        mProjectileList.Add(a);
    }
}
}
