/*
 * Sets up a head with a 228 by 180 box and its own sprite map, mIdleDuration 4, firing four shots
 * 0.15 s apart from 40,20 off its origin, each moving left at -2 and drifting up at -0.25.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace lolKitty
{
class NorthFace : EnemyJalranoFace
{
    public NorthFace(Vector2 position, Scene scene, EnemyJalrano jalrano) : base(position, scene, jalrano)
    {
        mAABB = new AABB(new Vector2(0,0), 228, 180, new Vector2(0,0), new Vector2(0,0), mDirection);

        mSpriteHead = new Sprite();
        mSpriteHead.calibrateDir(Direction.Left);
        mSpriteHead.setOrigin(mOriginPosition);
        mSpriteHead.setLocalPositions( new Vector2(0,0), new Vector2(0,0));
        mSpriteHead.loadSpriteMap(mScene.mSpriteReg.get(SpriteModel.jalranoFaceT));
        mSpriteHead.frameMgr.stop();

        mIdleDuration = 4;
        mAttackPauseDuration = 0.15f;
        mMaxProjectiles = 4;


        mBloodParticles.setLocalPositions(new Vector2(0,0), new Vector2(100,30));
    }

    public override void createProjectile(float burstFraction)
    {
        // Only the first shot of a volley plays the sound, since the base class sets mRoaring
        // after that shot.
        if(!mRoaring)
        {
            mScene.mAudioMgr.playAndDispose("jalrano_head_3");
        }

        Projectile a = new DirectionalProjectile(mOriginPosition + new Vector2(40,20),
                Direction.Left, new Vector2(-2,-0.25f), mScene, SpriteModel.pBall, SpriteModel.pBurst);
        mProjectileList.Add(a);
    }
}
}
