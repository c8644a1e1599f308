/// <summary>
/// nend広告クラス用のAPIのCallBack定義ファイル。
/// NendBannerクラスのCallbackとして使用し、バナー広告を制御する際のイベントを検知することができます。
/// このネイティブ実装のCallback定義ファイルとして、NendAdIconCallbackクラスもあります。そちらは、アイコン広告を制御する際に使用してください。
/// モザイク広告でも、バナー広告用のCallbackが通知されます。
/// </summary>
public interface NendAdBannerCallback
{
	/// <summary>
	/// AD枠の作成完了を受け取るイベントハンドラです
	/// </summary>
	void OnFinishLoadBanner ();

	/// <summary>
	/// ユーザーが広告に触れた時に呼ばれるイベントハンドラです
	/// </summary>
	void OnClickBannerAd ();

	/// <summary>
	/// 広告の受信成功を受け取るイベントハンドラです
	/// </summary>
	void OnReceiveBannerAd ();

	/// <summary>
	/// 広告の受信失敗を受け取るイベントハンドラです
	/// </summary>
	/// <param name="errorCode">失敗した原因を特定できるエラーID</param>
	/// <param name="message">失敗した原因を説明するエラーメッセージ</param>
	void OnFailToReceiveBannerAd (NendErrorCode errorCode, string message);

	/// <summary>
	/// 動画インタースティシャルが閉じた後に通知されるイベントハンドラです。
	/// フルスクリーンまたは動画インタースティシャルを表示する場合は、このメソッドで広告を新しくロードし直してください
	/// </summary>
	void OnDismissScreen ();
}
