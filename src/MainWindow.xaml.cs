using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace TorbeVo;

/// <summary>
/// Shows the settings loaded from the client's config, writes every edit back to them and saves
/// them through the repository they came from.
/// </summary>
internal sealed partial class MainWindow : Window
{
    private static readonly string[] Renderers = ["auto", "dx11", "dx12"];
    private readonly SettingsRepository _repository;
    private GameSettings _settings;
    private Func<string> _status;
    private bool _unsaved;
    // True while the controls are being filled, so their change events are not taken as edits; it
    // starts true because InitializeComponent raises some of them too.
    private bool _showing = true;

    public MainWindow(string[] args)
    {
        InitializeComponent();
        foreach (var limit in AdvancedGameOptionsContract.FpsLimits)
            FpsLimitBox.Items.Add(new ComboBoxItem { Content = limit.ToString(CultureInfo.InvariantCulture), Tag = limit == 0 ? "Unlimited" : null });
        LanguageBox.ItemsSource = LanguageCatalog.All;
        InterfaceFontBox.ItemsSource = FontCatalog.Families;
        DamageFontBox.ItemsSource = FontCatalog.Families;
        D3D12Text.Tag = HardwareProbe.IsDirectX12Available() ? "D3D12Available" : "D3D12Unavailable";
        _repository = new SettingsRepository(ConfigPaths.Resolve(args));
        try
        {
            _settings = _repository.Load();
            var key = _repository.MainConfigExists ? "Ready" : "ConfigMissing";
            _status = () => Localization.Get(key);
        }
        catch (Exception exception)
        {
            _settings = GameSettings.Defaults();
            _status = () => Localization.Get("LoadError", exception.Message);
        }
        ShowSettings();
    }

    /// <summary>
    /// Waits until the window has been rendered, writes it to a PNG and ends the program with 0.
    /// </summary>
    public void CaptureWhenReady(string path) => Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, () =>
    {
        SavePng(path);
        Application.Current.Shutdown(0);
    });

    /// <summary>
    /// Shows the window in every language and reports each text that is empty or cut off, then
    /// captures it in the loaded language beside the report and ends the program with 0 when every
    /// language passed, else 1.
    /// </summary>
    public void VerifyUiAndCapture(string reportPath) => Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, () =>
    {
        var report = new StringBuilder();
        var passed = true;
        foreach (var language in LanguageCatalog.All)
        {
            Localization.SetLanguage(language.Code);
            ApplyTexts();
            UpdateLayout();
            var failures = new List<string>();
            if (string.IsNullOrWhiteSpace(Title))
                failures.Add("AppTitle");
            FindFailedTexts(this, failures);
            passed &= failures.Count == 0;
            report.AppendLine(language.Code + ": " + (failures.Count == 0 ? "ok" : string.Join("; ", failures)));
        }
        report.AppendLine(passed ? "PASS" : "FAIL");
        File.WriteAllText(reportPath, report.ToString(), new UTF8Encoding(false));
        Localization.SetLanguage(_settings.LanguageCode);
        ApplyTexts();
        UpdateLayout();
        SavePng(Path.ChangeExtension(reportPath, ".png"));
        Application.Current.Shutdown(passed ? 0 : 1);
    });

    /// <summary>
    /// Walks what is on screen: a text fails when it is empty, or when it is one line and its element
    /// got less room than it needs, which layout marks with a clip.
    /// </summary>
    private static void FindFailedTexts(DependencyObject element, List<string> failures)
    {
        if (element is TextBlock { IsVisible: true } block &&
            (string.IsNullOrWhiteSpace(block.Text) ||
             block.TextWrapping == TextWrapping.NoWrap && LayoutInformation.GetLayoutClip(block) is not null))
            failures.Add("\"" + block.Text + "\"");
        for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            FindFailedTexts(VisualTreeHelper.GetChild(element, i), failures);
    }

    private void SavePng(string path)
    {
        var bitmap = new RenderTargetBitmap((int)Math.Ceiling(ActualWidth), (int)Math.Ceiling(ActualHeight), 96, 96, PixelFormats.Pbgra32);
        bitmap.Render(this);
        var encoder = new PngBitmapEncoder();
        encoder.Frames.Add(BitmapFrame.Create(bitmap));
        using var stream = File.Create(path);
        encoder.Save(stream);
    }

    /// <summary>
    /// Puts every setting into its control. The display's modes are read again each time, so the
    /// settings' own resolution and frequency are always among them.
    /// </summary>
    private void ShowSettings()
    {
        _showing = true;
        var s = _settings;
        LanguageBox.SelectedItem = LanguageCatalog.Find(s.LanguageCode);
        var resolutions = DisplayModes.Read(s.Width, s.Height, s.Frequency);
        ResolutionBox.ItemsSource = resolutions;
        ResolutionBox.SelectedItem = resolutions.First(x => x.Width == s.Width && x.Height == s.Height);
        ShowRefreshRates();
        DisplayModeBox.SelectedIndex = s.Windowed ? 0 : 1;
        SoftwareCursorBox.IsChecked = s.SoftwareCursor;
        FovSlider.Value = s.Fov;
        CameraSpeedSlider.Value = s.CameraSpeed;
        GammaSlider.Value = s.Gamma;
        RendererBox.SelectedIndex = Array.IndexOf(Renderers, s.Renderer);
        FpsLimitBox.SelectedIndex = Array.IndexOf(AdvancedGameOptionsContract.FpsLimits, s.FpsLimit);
        PresetBox.SelectedIndex = s.Preset;
        ReconstructionBox.SelectedIndex = s.ReconstructionTechnology - 1;
        ReconstructionQualityBox.SelectedIndex = s.ReconstructionQuality - 1;
        FrameGenerationBox.IsChecked = s.FrameGeneration;
        FrameGenerationBox.IsEnabled = FrameGenerationAllowed;
        MusicSlider.Value = s.MusicVolume;
        EffectsSlider.Value = s.EffectsVolume;
        AmbienceSlider.Value = s.AmbienceVolume;
        InterfaceFontBox.SelectedItem = s.InterfaceFont;
        DamageFontBox.SelectedItem = s.DamageFont;
        FontScaleSlider.Value = s.FontScale;
        DamageTextScaleSlider.Value = s.DamageTextScale;
        UseSdfFontBox.IsChecked = s.UseSdfFont;
        ShowShopNamesBox.IsChecked = s.ShowShopNames;
        ShowMobInfoBox.IsChecked = s.ShowMobInfo;
        _showing = false;
        Localization.SetLanguage(s.LanguageCode);
        ApplyTexts();
    }

    /// <summary>
    /// Keeps the frequency when the chosen resolution has it, else takes its highest one.
    /// </summary>
    private void ShowRefreshRates()
    {
        var rates = ((DisplayResolution)ResolutionBox.SelectedItem).RefreshRates;
        RefreshRateBox.ItemsSource = rates;
        RefreshRateBox.SelectedItem = rates.Contains(_settings.Frequency) ? _settings.Frequency : rates[^1];
    }

    private void ReadSettings()
    {
        var s = _settings;
        s.LanguageCode = ((LanguageCatalog.Language)LanguageBox.SelectedItem).Code;
        var resolution = (DisplayResolution)ResolutionBox.SelectedItem;
        s.Width = resolution.Width;
        s.Height = resolution.Height;
        s.Frequency = (int)RefreshRateBox.SelectedItem;
        s.Windowed = DisplayModeBox.SelectedIndex == 0;
        s.SoftwareCursor = SoftwareCursorBox.IsChecked == true;
        s.Fov = FovSlider.Value;
        s.CameraSpeed = (int)Math.Round(CameraSpeedSlider.Value);
        s.Gamma = (int)Math.Round(GammaSlider.Value);
        s.Renderer = Renderers[RendererBox.SelectedIndex];
        s.FpsLimit = AdvancedGameOptionsContract.FpsLimits[FpsLimitBox.SelectedIndex];
        s.Preset = PresetBox.SelectedIndex;
        s.ReconstructionTechnology = ReconstructionBox.SelectedIndex + 1;
        s.ReconstructionQuality = ReconstructionQualityBox.SelectedIndex + 1;
        // Frame generation can only be ticked, and only stays ticked, with FSR 3.1 and a renderer
        // other than DirectX 11, as GameSettings.Normalize keeps it.
        FrameGenerationBox.IsEnabled = FrameGenerationAllowed;
        s.FrameGeneration = FrameGenerationBox.IsChecked == true && FrameGenerationAllowed;
        FrameGenerationBox.IsChecked = s.FrameGeneration;
        s.MusicVolume = MusicSlider.Value;
        s.EffectsVolume = EffectsSlider.Value;
        s.AmbienceVolume = AmbienceSlider.Value;
        s.InterfaceFont = (string)InterfaceFontBox.SelectedItem;
        s.DamageFont = (string)DamageFontBox.SelectedItem;
        s.FontScale = FontScaleSlider.Value;
        s.DamageTextScale = DamageTextScaleSlider.Value;
        s.UseSdfFont = UseSdfFontBox.IsChecked == true;
        s.ShowShopNames = ShowShopNamesBox.IsChecked == true;
        s.ShowMobInfo = ShowMobInfoBox.IsChecked == true;
    }

    private bool FrameGenerationAllowed => _settings.ReconstructionTechnology == 2 && _settings.Renderer != "dx11";

    /// <summary>
    /// The one place that puts texts on screen, so a language switch redoes all of them: the title,
    /// the status and every element whose Tag names a localization key.
    /// </summary>
    private void ApplyTexts()
    {
        PresetDescText.Tag = "Preset" + ((ComboBoxItem)PresetBox.SelectedItem).Tag + "Desc";
        Localize(this);
        Title = Localization.Get("AppTitle");
        StatusText.Text = _status();
    }

    private static void Localize(object element)
    {
        if (element is FrameworkElement { Tag: string key })
        {
            if (element is TextBlock block)
                block.Text = Localization.Get(key);
            else if (element is ContentControl control)
                control.Content = Localization.Get(key);
        }
        if (element is DependencyObject parent)
            foreach (var child in LogicalTreeHelper.GetChildren(parent))
                Localize(child);
    }

    private void OnEdit(object sender, RoutedEventArgs e)
    {
        if (_showing)
            return;
        if (sender == ResolutionBox)
        {
            _showing = true;
            ShowRefreshRates();
            _showing = false;
        }
        ReadSettings();
        _unsaved = true;
        _status = () => Localization.Get("Unsaved");
        // The language takes effect at once, on every text of the window.
        Localization.SetLanguage(_settings.LanguageCode);
        ApplyTexts();
    }

    private void OnApply(object sender, RoutedEventArgs e) => Apply();

    /// <summary>
    /// Refused while the game runs; otherwise saves a copy of the settings, which Save normalizes,
    /// and shows it once it is saved, so a failed save leaves the edits as they were. Returns
    /// whether the changes reached the files.
    /// </summary>
    private bool Apply()
    {
        if (ProcessGuard.IsGameRunning())
        {
            _status = () => Localization.Get("GameRunning");
            ApplyTexts();
            return false;
        }
        var saved = _settings.Clone();
        try
        {
            _repository.Save(saved);
        }
        catch (Exception exception)
        {
            _status = () => Localization.Get("SaveError", exception.Message);
            ApplyTexts();
            return false;
        }
        _settings = saved;
        _unsaved = false;
        _status = () => Localization.Get("Saved") + " " + Localization.Get("RestartHint");
        ShowSettings();
        return true;
    }

    /// <summary>
    /// Nothing is written until Apply; the preset policy is forced so that Apply rewrites the
    /// preset keys even when the preset number stays the same.
    /// </summary>
    private void OnReset(object sender, RoutedEventArgs e)
    {
        _settings = GameSettings.Defaults(_settings.LanguageCode);
        _settings.ForcePresetPolicy = true;
        _unsaved = true;
        _status = () => Localization.Get("ResetDone");
        ShowSettings();
    }

    private void OnCancel(object sender, RoutedEventArgs e) => Close();

    /// <summary>
    /// With unsaved changes, Yes applies and closes only when that went through, No closes without
    /// writing, and Cancel keeps the window open.
    /// </summary>
    protected override void OnClosing(CancelEventArgs e)
    {
        base.OnClosing(e);
        if (!_unsaved)
            return;
        var answer = MessageBox.Show(this, Localization.Get("UnsavedClose"), Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
        e.Cancel = answer == MessageBoxResult.Cancel || answer == MessageBoxResult.Yes && !Apply();
    }
}
