/*
 * A straight-flying projectile whose flying sprite, burst sprite and velocity all come from the
 * caller. The constructor sets mLifeTime to 3.0, a hitbox and a looping sprite at twice its size.
 * purge then swaps in the caller's burst animation once, facing the projectile's direction.
 */
using Microsoft.Xna.Framework;

namespace lolKitty
{
	class DirectionalProjectile : Projectile
	{
		SpriteModel m_burst;
		public DirectionalProjectile(Vector2 position,
							   Direction direction,
                               Vector2 velocity,
							   Scene scene,
                               SpriteModel spriteModel,
                               SpriteModel burst)
			: base(position, direction, scene)
		{
            // Kept so that purge can load this burst sprite. The flying sprite is loaded in the
            // constructor from spriteModel.
            m_burst = burst;
			mLifeTime = 3.0f;

			// Set hitbox information
			mAABB = new AABB( new Vector2(0, 0),
				22,
				22,
				new Vector2(5,5),
				new Vector2(0,0),
				mDirection);

			// Set render information
            mSpriteProjectile.calibrateDir(direction);
			mSpriteProjectile.setOrigin( mOriginPosition );
			mSpriteProjectile.setLocalPositions( new Vector2(0,0), new Vector2());
            mSpriteProjectile.setScale(new Vector2(2.0f, 2.0f));
			mSpriteProjectile.frameMgr.setRepeat(true);
			mSpriteProjectile.loadSpriteMap( mScene.mSpriteReg.get(spriteModel) );
			

            // velocity is used exactly as given. calculatePosition is empty, so it
            // never changes.
            mVelocity = velocity;
		}

		public override void calculatePosition(Microsoft.Xna.Framework.GameTime gameTime)
		{
		}

		public override void purge()
		{
			// The state check makes purge run once. Later calls leave the burst that is already
			// playing alone instead of reloading and restarting it.
			if ( mProjectileState != ProjectileState.purge )
			{
				mProjectileState = ProjectileState.purge;
                mSpriteProjectile.loadSpriteMap(mScene.mSpriteReg.get(m_burst));
				mSpriteProjectile.frameMgr.setRepeat(false);
				mSpriteProjectile.frameMgr.play();
				if ( mDirection == Direction.Left )
				{
					mSpriteProjectile.flip(lolKitty.Direction.Left);
				}
				else
				{
					mSpriteProjectile.flip(lolKitty.Direction.Right);
				}
			}
		}
	}
}
