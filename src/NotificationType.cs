/// <summary>
/// NotificationType.
/// Every kind of notification that the scripts post through the NotificationCenter.
/// </summary>
public enum NotificationType
{
	OnSpawnBullets,
	OnEnemyDestroyed,
	OnEnemyHitWater,
	OnTouchedScreenAccel,
	OnTouchedScreenFire,
	OnSpeedUp,
	OnSpawnEnemy,
	OnSpawnMultipleEnemies,
	OnCoinSpawn,
	OnPowerUpSpawn,
	OnCoinGet,
	OnNitroAccel,
	OnScoreMultiplierChanged,
	OnIntroDone,
	OnPlayerReceiveDamage,
	OnPlayerDestroyed,
	OnVideoShown,
	OnPressedPlayAgain,
	OnPressedReturnToMenu,
	OnFadeOutDone,
	OnElementChanged,
	OnScoreLoaded,
	OnBoughtItem,
}
