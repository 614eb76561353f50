/*
 * A wide falling tile, flagged mHarmless, that starts at a fixed fall speed of 1.5 and accelerates
 * downward. It uses the large tile sprite with its own 157 by 79 hitbox and a lifetime of 4.0.
 * purge switches once to a burst that does not repeat.
 */
using Microsoft.Xna.Framework;

namespace lolKitty
{
	class HarmlessFallingProjectile : Projectile
	{

		public HarmlessFallingProjectile(Vector2 position,
							   Direction direction,
							   Scene scene)
			: base(position, direction, scene)
		{
			mLifeTime = 4.0f;

			mHarmless = true;

			// Set hitbox information
			mAABB = new AABB( new Vector2(0, 0),
				157,
				79,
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
			mVelocity = new Vector2(0.0f , 1.5f);
		}

		public override void calculatePosition(Microsoft.Xna.Framework.GameTime gameTime)
		{
			// Adds 2 per elapsed second to the fall speed. Starting from 1.5, it hits the cap of 4
			// after 1.25 s of game time and keeps that speed.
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
