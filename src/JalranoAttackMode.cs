namespace lolKitty
{
    /// <summary>
    /// Lists eight attack modes followed by a final MAX member.
    /// </summary>
    enum JalranoAttackMode { fireA, fireB, fireC, fireD, topAndBottom, topHalf, bottomHalf, charge, MAX }
}
