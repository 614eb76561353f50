/*
 * A large falling tile that drops straight down and speeds up over time. The constructor gives it
 * a random starting fall speed, and calculatePosition only adjusts mVelocity. purge switches once
 * to a burst animation that does not repeat.
 */
using Microsoft.Xna.Framework;

namespace lolKitty
{
	class FallingProjectileLarge : Projectile
	{

		public FallingProjectileLarge(Vector2 position,
							   Direction direction,
							   Scene scene)
			: base(position, direction, scene)
		{
			mLifeTime = 2.0f;

			// Set hitbox information
			mAABB = new AABB( new Vector2(0, 0),
				128,
				120,
				new Vector2(0,0),
				new Vector2(0,0),
				mDirection);

			// Set render information
			mSpriteProjectile.calibrateDir(Direction.Right);
			mSpriteProjectile.setOrigin( mOriginPosition );
			mSpriteProjectile.setLocalPositions( new Vector2(0,0), new Vector2());
			mSpriteProjectile.frameMgr.setRepeat(true);
			mSpriteProjectile.loadSpriteMap( mScene.mSpriteReg.get(SpriteModel.fallingTileBig) );


			// Fall down
			mVelocity = new Vector2(0.0f , (float)(mScene.mRandomizer.NextDouble()) + 1.0f);
		}

		public override void calculatePosition(Microsoft.Xna.Framework.GameTime gameTime)
		{
			// NextDouble is in [0, 1), so the fall speed starts between 1 and 2. Each call adds 2
			// per elapsed second. For example, starting from 1.5 at dt = 1/60, it gains about
			// 0.033 per call and reaches the cap of 4 after 1.25 s.
			mVelocity.Y += 2.0f * (float)(gameTime.ElapsedGameTime.TotalSeconds);
			if(mVelocity.Y > 4.0f) { mVelocity.Y = 4.0f; }
		}


		public override void purge()
		{
			if ( mProjectileState != ProjectileState.purge )
			{
				mProjectileState = ProjectileState.purge;
				mSpriteProjectile.loadSpriteMap( mScene.mSpriteReg.get(SpriteModel.jimBallBurst) );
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
