/*
 * Tracks energy from a fixed starting total. Each hit subtracts its power, getT returns the
 * fraction left, Functioning turns false once energy drops below 1, and recharge restores both.
 */
namespace lolKitty {
  class Shield {
    private float mEnergy;
    private float mInitialEnergy;
    private bool mFunctioning = true;

    public Shield(float total) {
      mEnergy = total;
      mInitialEnergy = total;
    }

    public bool fullPower() {
      if (mEnergy < mInitialEnergy)
        return false;

      return true;
    }

    public float getT() {
      // Energy keeps falling past zero, so the fraction can go negative, e.g. 5010 hits on 5000
      // gives −0.002.
      return mEnergy/mInitialEnergy;
    }

    public void hit(float power) {
      mEnergy -= power;

      if (mEnergy < 1) {
        mFunctioning = false;
      }
    }

    public bool Functioning() {
      return mFunctioning;
    }

    public void recharge() {
      mEnergy = mInitialEnergy;
      mFunctioning = true;
    }
  }
}
