/*
 * Holds the user-interface strings for ten languages, each written as key=value lines inside a
 * verbatim string and parsed once into a case-insensitive dictionary when the class is first used.
 * SetLanguage chooses which table Get reads from and falls back to English for any code without a
 * table. Get resolves a key through the current table, then the English table, then the key text
 * itself, and formats placeholders only when arguments are passed. ValidateCoverage compares every
 * table's key set with the English one, which exposes gaps that Get would otherwise hide behind
 * the English fallback. The only shared mutable state is CurrentCode, which starts as Italian
 * until SetLanguage is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TorbeVo;

/// <summary>
/// All members are static, so the chosen language applies to the whole process: a SetLanguage call
/// changes what every later Get returns, wherever it is called from. Nothing here notifies callers
/// of a switch, so text that was fetched before the switch keeps the old language until it is
/// fetched again.
/// </summary>
static class Localization
{
    /// <summary>
    /// Starts as "it", so Get returns Italian text until SetLanguage runs. Only SetLanguage writes
    /// this property, and it stores either a code that has a table or "en". That is why Get can
    /// index Tables[CurrentCode] directly without checking for the key. The stored form is lower
    /// case: SetLanguage("PL") leaves "pl".
    /// </summary>
    public static string CurrentCode { get; private set; } = "it";

    /// <summary>
    /// Keyed by language code with OrdinalIgnoreCase, so "DE" and "de" reach the same table. Each
    /// table is built by Parse during type initialisation, and Parse drops a malformed line without
    /// reporting it. Lines inside each verbatim literal start at column zero because any
    /// indentation would become part of the key. The first pair sits on the same line as the
    /// opening quote for the same reason. Every table is expected to carry exactly the English key
    /// set, and ValidateCoverage checks that.
    /// </summary>
    private static readonly Dictionary<string, Dictionary<string, string>> Tables = new(StringComparer.OrdinalIgnoreCase)
    {
        ["it"] = Parse(@"AppTitle=JALBERA — Configurazione client
Configurator=CONFIGURAZIONE CLIENT
Version=versione 1.0
Display=Generale
Graphics=Prestazioni
Audio=Audio
Interface=Interfaccia
DisplaySubtitle=Lingua, schermo e risposta della telecamera
GraphicsSubtitle=Preset, limite FPS e ricostruzione DirectX
AudioSubtitle=Livelli audio generali del client
InterfaceSubtitle=Caratteri e informazioni di gioco
Renderer=Renderer
Automatic=Automatico
DirectX11=DirectX 11
DirectX12=DirectX 12
D3D12Available=DirectX 12 disponibile su questo sistema
D3D12Unavailable=DirectX 12 non disponibile su questo sistema
Resolution=Risoluzione
RefreshRate=Frequenza
DisplayMode=Modalità schermo
Windowed=Finestra
Fullscreen=Schermo intero
FpsLimit=Limite FPS
Unlimited=Illimitati
SoftwareCursor=Cursore software (compatibilità)
Fov=Campo visivo
CameraSpeed=Velocità telecamera
Gamma=Gamma
GraphicsPreset=Preset grafico
Classic=Classico
Low=Basso
Medium=Medio
Maximum=Massimo
PresetClassicDesc=Fedeltà classica ottimizzata, con ombre dinamiche essenziali e costi grafici minimi.
PresetLowDesc=Qualità classica leggera con ombre essenziali ed effetti ridotti.
PresetMediumDesc=Bilanciato: ombre, acqua, meteo e materiali avanzati.
PresetMaximumDesc=Massima fedeltà: riflessi, erba dinamica e texture terreno 4K.
Reconstruction=Ricostruzione immagine
Native=Nativa
Fsr31=AMD FSR 3.1
ReconstructionQuality=Qualità ricostruzione
NativeAA=AA nativo
Quality=Qualità
Balanced=Bilanciata
Performance=Prestazioni
FrameGeneration=Generazione fotogrammi
Music=Musica
Effects=Effetti
Ambience=Ambiente
GameInfo=Informazioni di gioco
Language=Lingua di gioco
InterfaceFont=Font interfaccia
DamageFont=Font dei danni
FontScale=Scala font
DamageTextScale=Scala testo danni
UseSdfFont=Usa rendering font SDF
ShowShopNames=Mostra nomi dei negozi
ShowMobInfo=Mostra informazioni dei mostri
Apply=APPLICA
Cancel=ANNULLA
Reset=RIPRISTINA
Ready=Pronto
Unsaved=Modifiche non ancora applicate
Saved=Configurazione salvata correttamente
RestartHint=Le modifiche saranno attive al prossimo avvio del client.
LoadError=Impossibile leggere la configurazione: {0}
SaveError=Impossibile salvare la configurazione: {0}
GameRunning=Chiudi tutti i client JALBERA prima di applicare le modifiche.
ResetDone=Valori predefiniti caricati. Premi APPLICA per salvarli.
ConfigMissing=Verrà creato un nuovo profilo di configurazione.
Enable=Attiva
FrameGenerationHint=Disponibile con AMD FSR 3.1 e renderer DirectX 12 o Automatico.
UnsavedClose=Vuoi salvare le modifiche prima di chiudere? Sì salva, No le scarta, Annulla torna alle impostazioni."),
        ["en"] = Parse(@"AppTitle=JALBERA — Client configuration
Configurator=CLIENT CONFIGURATION
Version=version 1.0
Display=General
Graphics=Performance
Audio=Audio
Interface=Interface
DisplaySubtitle=Language, display and camera response
GraphicsSubtitle=Presets, FPS limit and DirectX reconstruction
AudioSubtitle=General client audio levels
InterfaceSubtitle=Fonts and game information
Renderer=Renderer
Automatic=Automatic
DirectX11=DirectX 11
DirectX12=DirectX 12
D3D12Available=DirectX 12 is available on this system
D3D12Unavailable=DirectX 12 is not available on this system
Resolution=Resolution
RefreshRate=Refresh rate
DisplayMode=Display mode
Windowed=Windowed
Fullscreen=Fullscreen
FpsLimit=FPS limit
Unlimited=Unlimited
SoftwareCursor=Software cursor (compatibility)
Fov=Field of view
CameraSpeed=Camera speed
Gamma=Gamma
GraphicsPreset=Graphics preset
Classic=Classic
Low=Low
Medium=Medium
Maximum=Maximum
PresetClassicDesc=Optimized classic fidelity with essential dynamic shadows and minimal graphics cost.
PresetLowDesc=Light classic quality with essential shadows and reduced effects.
PresetMediumDesc=Balanced shadows, water, weather and advanced materials.
PresetMaximumDesc=Maximum fidelity with reflections, dynamic grass and 4K terrain.
Reconstruction=Image reconstruction
Native=Native
Fsr31=AMD FSR 3.1
ReconstructionQuality=Reconstruction quality
NativeAA=Native AA
Quality=Quality
Balanced=Balanced
Performance=Performance
FrameGeneration=Frame generation
Music=Music
Effects=Effects
Ambience=Ambience
GameInfo=Game information
Language=Game language
InterfaceFont=Interface font
DamageFont=Damage font
FontScale=Font scale
DamageTextScale=Damage text scale
UseSdfFont=Use SDF font rendering
ShowShopNames=Show shop names
ShowMobInfo=Show monster information
Apply=APPLY
Cancel=CANCEL
Reset=RESET
Ready=Ready
Unsaved=Changes have not been applied yet
Saved=Configuration saved successfully
RestartHint=Changes will take effect the next time the client starts.
LoadError=Unable to read the configuration: {0}
SaveError=Unable to save the configuration: {0}
GameRunning=Close all JALBERA clients before applying changes.
ResetDone=Default values loaded. Press APPLY to save them.
ConfigMissing=A new configuration profile will be created.
Enable=Enable
FrameGenerationHint=Available with AMD FSR 3.1 and the DirectX 12 or Automatic renderer.
UnsavedClose=Save changes before closing? Yes saves, No discards them, Cancel returns to settings."),
        ["de"] = Parse(@"AppTitle=JALBERA — Client-Konfiguration
Configurator=CLIENT-KONFIGURATION
Version=Version 1.0
Display=Allgemein
Graphics=Leistung
Audio=Audio
Interface=Oberfläche
DisplaySubtitle=Sprache, Anzeige und Kamerareaktion
GraphicsSubtitle=Voreinstellungen, FPS-Limit und DirectX-Rekonstruktion
AudioSubtitle=Allgemeine Lautstärke des Clients
InterfaceSubtitle=Schriftarten und Spielinformationen
Renderer=Renderer
Automatic=Automatisch
DirectX11=DirectX 11
DirectX12=DirectX 12
D3D12Available=DirectX 12 ist auf diesem System verfügbar
D3D12Unavailable=DirectX 12 ist auf diesem System nicht verfügbar
Resolution=Auflösung
RefreshRate=Bildwiederholrate
DisplayMode=Anzeigemodus
Windowed=Fenstermodus
Fullscreen=Vollbild
FpsLimit=FPS-Limit
Unlimited=Unbegrenzt
SoftwareCursor=Software-Cursor (Kompatibilität)
Fov=Sichtfeld
CameraSpeed=Kamerageschwindigkeit
Gamma=Gamma
GraphicsPreset=Grafikpreset
Classic=Klassisch
Low=Niedrig
Medium=Mittel
Maximum=Maximum
PresetClassicDesc=Optimierte klassische Darstellung mit wichtigen dynamischen Schatten und minimaler Grafiklast.
PresetLowDesc=Leichte klassische Qualität mit wichtigen Schatten und reduzierten Effekten.
PresetMediumDesc=Ausgewogene Schatten, Wasser, Wetter und erweiterte Materialien.
PresetMaximumDesc=Maximale Qualität mit Reflexionen, dynamischem Gras und 4K-Gelände.
Reconstruction=Bildrekonstruktion
Native=Nativ
Fsr31=AMD FSR 3.1
ReconstructionQuality=Rekonstruktionsqualität
NativeAA=Natives AA
Quality=Qualität
Balanced=Ausgewogen
Performance=Leistung
FrameGeneration=Frame-Generierung
Music=Musik
Effects=Effekte
Ambience=Umgebung
GameInfo=Spielinformationen
Language=Spielsprache
InterfaceFont=Oberflächenschrift
DamageFont=Schadensschrift
FontScale=Schriftskalierung
DamageTextScale=Skalierung des Schadenstexts
UseSdfFont=SDF-Schriftrendering verwenden
ShowShopNames=Ladennamen anzeigen
ShowMobInfo=Monsterinformationen anzeigen
Apply=ANWENDEN
Cancel=ABBRECHEN
Reset=ZURÜCKSETZEN
Ready=Bereit
Unsaved=Änderungen wurden noch nicht angewendet
Saved=Konfiguration erfolgreich gespeichert
RestartHint=Die Änderungen werden beim nächsten Clientstart aktiv.
LoadError=Konfiguration kann nicht gelesen werden: {0}
SaveError=Konfiguration kann nicht gespeichert werden: {0}
GameRunning=Schließe alle JALBERA-Clients, bevor du Änderungen anwendest.
ResetDone=Standardwerte geladen. Zum Speichern ANWENDEN drücken.
ConfigMissing=Ein neues Konfigurationsprofil wird erstellt.
Enable=Aktivieren
FrameGenerationHint=Verfügbar mit AMD FSR 3.1 und dem Renderer DirectX 12 oder Automatisch.
UnsavedClose=Änderungen vor dem Schließen speichern? Ja speichert, Nein verwirft sie, Abbrechen kehrt zu den Einstellungen zurück."),
        ["ro"] = Parse(@"AppTitle=JALBERA — Configurare client
Configurator=CONFIGURARE CLIENT
Version=versiunea 1.0
Display=General
Graphics=Performanță
Audio=Audio
Interface=Interfață
DisplaySubtitle=Limbă, afișaj și răspunsul camerei
GraphicsSubtitle=Preseturi, limită FPS și reconstrucție DirectX
AudioSubtitle=Nivelurile audio generale ale clientului
InterfaceSubtitle=Fonturi și informații din joc
Renderer=Renderer
Automatic=Automat
DirectX11=DirectX 11
DirectX12=DirectX 12
D3D12Available=DirectX 12 este disponibil pe acest sistem
D3D12Unavailable=DirectX 12 nu este disponibil pe acest sistem
Resolution=Rezoluție
RefreshRate=Rată de reîmprospătare
DisplayMode=Mod afișare
Windowed=Fereastră
Fullscreen=Ecran complet
FpsLimit=Limită FPS
Unlimited=Nelimitat
SoftwareCursor=Cursor software (compatibilitate)
Fov=Câmp vizual
CameraSpeed=Viteză cameră
Gamma=Gamma
GraphicsPreset=Preset grafic
Classic=Clasic
Low=Scăzut
Medium=Mediu
Maximum=Maxim
PresetClassicDesc=Aspect clasic optimizat, cu umbre dinamice esențiale și cost grafic minim.
PresetLowDesc=Calitate clasică ușoară, cu umbre esențiale și efecte reduse.
PresetMediumDesc=Echilibru între umbre, apă, vreme și materiale avansate.
PresetMaximumDesc=Fidelitate maximă cu reflexii, iarbă dinamică și teren 4K.
Reconstruction=Reconstrucție imagine
Native=Nativă
Fsr31=AMD FSR 3.1
ReconstructionQuality=Calitate reconstrucție
NativeAA=AA nativ
Quality=Calitate
Balanced=Echilibrat
Performance=Performanță
FrameGeneration=Generare cadre
Music=Muzică
Effects=Efecte
Ambience=Ambianță
GameInfo=Informații din joc
Language=Limba jocului
InterfaceFont=Font interfață
DamageFont=Font daune
FontScale=Scală font
DamageTextScale=Scală text daune
UseSdfFont=Folosește randarea fontului SDF
ShowShopNames=Arată numele magazinelor
ShowMobInfo=Arată informațiile monștrilor
Apply=APLICĂ
Cancel=ANULEAZĂ
Reset=RESETEAZĂ
Ready=Pregătit
Unsaved=Modificările nu au fost încă aplicate
Saved=Configurație salvată cu succes
RestartHint=Modificările vor fi active la următoarea pornire a clientului.
LoadError=Configurația nu poate fi citită: {0}
SaveError=Configurația nu poate fi salvată: {0}
GameRunning=Închide toate clientele JALBERA înainte de a aplica modificările.
ResetDone=Valorile implicite au fost încărcate. Apasă APLICĂ pentru salvare.
ConfigMissing=Va fi creat un profil de configurare nou.
Enable=Activează
FrameGenerationHint=Disponibilă cu AMD FSR 3.1 și rendererul DirectX 12 sau Automat.
UnsavedClose=Salvezi modificările înainte de închidere? Da salvează, Nu le elimină, Anulare revine la setări."),
        ["es"] = Parse(@"AppTitle=JALBERA — Configuración del cliente
Configurator=CONFIGURACIÓN DEL CLIENTE
Version=versión 1.0
Display=General
Graphics=Rendimiento
Audio=Audio
Interface=Interfaz
DisplaySubtitle=Idioma, pantalla y respuesta de la cámara
GraphicsSubtitle=Preajustes, límite de FPS y reconstrucción DirectX
AudioSubtitle=Niveles generales de audio del cliente
InterfaceSubtitle=Fuentes e información del juego
Renderer=Renderizador
Automatic=Automático
DirectX11=DirectX 11
DirectX12=DirectX 12
D3D12Available=DirectX 12 está disponible en este sistema
D3D12Unavailable=DirectX 12 no está disponible en este sistema
Resolution=Resolución
RefreshRate=Frecuencia de actualización
DisplayMode=Modo de pantalla
Windowed=Ventana
Fullscreen=Pantalla completa
FpsLimit=Límite de FPS
Unlimited=Sin límite
SoftwareCursor=Cursor por software (compatibilidad)
Fov=Campo de visión
CameraSpeed=Velocidad de cámara
Gamma=Gamma
GraphicsPreset=Preajuste gráfico
Classic=Clásico
Low=Bajo
Medium=Medio
Maximum=Máximo
PresetClassicDesc=Fidelidad clásica optimizada, con sombras dinámicas esenciales y coste gráfico mínimo.
PresetLowDesc=Calidad clásica ligera con sombras esenciales y efectos reducidos.
PresetMediumDesc=Equilibra sombras, agua, clima y materiales avanzados.
PresetMaximumDesc=Máxima fidelidad con reflejos, hierba dinámica y terreno 4K.
Reconstruction=Reconstrucción de imagen
Native=Nativa
Fsr31=AMD FSR 3.1
ReconstructionQuality=Calidad de reconstrucción
NativeAA=AA nativo
Quality=Calidad
Balanced=Equilibrado
Performance=Rendimiento
FrameGeneration=Generación de fotogramas
Music=Música
Effects=Efectos
Ambience=Ambiente
GameInfo=Información del juego
Language=Idioma del juego
InterfaceFont=Fuente de interfaz
DamageFont=Fuente de daño
FontScale=Escala de fuente
DamageTextScale=Escala del texto de daño
UseSdfFont=Usar renderizado de fuente SDF
ShowShopNames=Mostrar nombres de tiendas
ShowMobInfo=Mostrar información de monstruos
Apply=APLICAR
Cancel=CANCELAR
Reset=RESTABLECER
Ready=Listo
Unsaved=Los cambios aún no se han aplicado
Saved=Configuración guardada correctamente
RestartHint=Los cambios se activarán al iniciar de nuevo el cliente.
LoadError=No se puede leer la configuración: {0}
SaveError=No se puede guardar la configuración: {0}
GameRunning=Cierra todos los clientes JALBERA antes de aplicar cambios.
ResetDone=Valores predeterminados cargados. Pulsa APLICAR para guardarlos.
ConfigMissing=Se creará un nuevo perfil de configuración.
Enable=Activar
FrameGenerationHint=Disponible con AMD FSR 3.1 y el renderizador DirectX 12 o Automático.
UnsavedClose=¿Guardar los cambios antes de cerrar? Sí guarda, No los descarta y Cancelar vuelve a los ajustes."),
        ["tr"] = Parse(@"AppTitle=JALBERA — İstemci yapılandırması
Configurator=İSTEMCİ YAPILANDIRMASI
Version=sürüm 1.0
Display=Genel
Graphics=Performans
Audio=Ses
Interface=Arayüz
DisplaySubtitle=Dil, ekran ve kamera tepkisi
GraphicsSubtitle=Ön ayarlar, FPS sınırı ve DirectX yeniden oluşturma
AudioSubtitle=Genel istemci ses düzeyleri
InterfaceSubtitle=Yazı tipleri ve oyun bilgileri
Renderer=İşleyici
Automatic=Otomatik
DirectX11=DirectX 11
DirectX12=DirectX 12
D3D12Available=DirectX 12 bu sistemde kullanılabilir
D3D12Unavailable=DirectX 12 bu sistemde kullanılamıyor
Resolution=Çözünürlük
RefreshRate=Yenileme hızı
DisplayMode=Ekran modu
Windowed=Pencereli
Fullscreen=Tam ekran
FpsLimit=FPS sınırı
Unlimited=Sınırsız
SoftwareCursor=Yazılım imleci (uyumluluk)
Fov=Görüş alanı
CameraSpeed=Kamera hızı
Gamma=Gama
GraphicsPreset=Grafik ön ayarı
Classic=Klasik
Low=Düşük
Medium=Orta
Maximum=Maksimum
PresetClassicDesc=Temel dinamik gölgeler ve en düşük grafik yüküyle optimize edilmiş klasik görünüm.
PresetLowDesc=Temel gölgeler ve azaltılmış efektlerle hafif klasik kalite.
PresetMediumDesc=Gölgeler, su, hava ve gelişmiş malzemeler arasında denge sağlar.
PresetMaximumDesc=Yansımalar, dinamik çim ve 4K araziyle en yüksek kalite.
Reconstruction=Görüntü yeniden oluşturma
Native=Yerel
Fsr31=AMD FSR 3.1
ReconstructionQuality=Yeniden oluşturma kalitesi
NativeAA=Yerel AA
Quality=Kalite
Balanced=Dengeli
Performance=Performans
FrameGeneration=Kare oluşturma
Music=Müzik
Effects=Efektler
Ambience=Ortam
GameInfo=Oyun bilgileri
Language=Oyun dili
InterfaceFont=Arayüz yazı tipi
DamageFont=Hasar yazı tipi
FontScale=Yazı tipi ölçeği
DamageTextScale=Hasar metni ölçeği
UseSdfFont=SDF yazı tipi işlemeyi kullan
ShowShopNames=Mağaza adlarını göster
ShowMobInfo=Canavar bilgilerini göster
Apply=UYGULA
Cancel=İPTAL
Reset=SIFIRLA
Ready=Hazır
Unsaved=Değişiklikler henüz uygulanmadı
Saved=Yapılandırma başarıyla kaydedildi
RestartHint=Değişiklikler istemcinin sonraki açılışında etkinleşecek.
LoadError=Yapılandırma okunamıyor: {0}
SaveError=Yapılandırma kaydedilemiyor: {0}
GameRunning=Değişiklikleri uygulamadan önce tüm JALBERA istemcilerini kapat.
ResetDone=Varsayılan değerler yüklendi. Kaydetmek için UYGULA'ya bas.
ConfigMissing=Yeni bir yapılandırma profili oluşturulacak.
Enable=Etkinleştir
FrameGenerationHint=AMD FSR 3.1 ve DirectX 12 veya Otomatik işleyiciyle kullanılabilir.
UnsavedClose=Kapatmadan önce değişiklikler kaydedilsin mi? Evet kaydeder, Hayır değişiklikleri siler, İptal ayarlara döner."),
        ["pt"] = Parse(@"AppTitle=JALBERA — Configuração do cliente
Configurator=CONFIGURAÇÃO DO CLIENTE
Version=versão 1.0
Display=Geral
Graphics=Desempenho
Audio=Áudio
Interface=Interface
DisplaySubtitle=Idioma, ecrã e resposta da câmara
GraphicsSubtitle=Predefinições, limite de FPS e reconstrução DirectX
AudioSubtitle=Níveis gerais de áudio do cliente
InterfaceSubtitle=Tipos de letra e informações do jogo
Renderer=Renderizador
Automatic=Automático
DirectX11=DirectX 11
DirectX12=DirectX 12
D3D12Available=O DirectX 12 está disponível neste sistema
D3D12Unavailable=O DirectX 12 não está disponível neste sistema
Resolution=Resolução
RefreshRate=Taxa de atualização
DisplayMode=Modo de ecrã
Windowed=Janela
Fullscreen=Ecrã inteiro
FpsLimit=Limite de FPS
Unlimited=Sem limite
SoftwareCursor=Cursor por software (compatibilidade)
Fov=Campo de visão
CameraSpeed=Velocidade da câmara
Gamma=Gama
GraphicsPreset=Predefinição gráfica
Classic=Clássico
Low=Baixo
Medium=Médio
Maximum=Máximo
PresetClassicDesc=Fidelidade clássica otimizada, com sombras dinâmicas essenciais e custo gráfico mínimo.
PresetLowDesc=Qualidade clássica leve com sombras essenciais e efeitos reduzidos.
PresetMediumDesc=Equilibra sombras, água, clima e materiais avançados.
PresetMaximumDesc=Fidelidade máxima com reflexos, relva dinâmica e terreno 4K.
Reconstruction=Reconstrução de imagem
Native=Nativa
Fsr31=AMD FSR 3.1
ReconstructionQuality=Qualidade da reconstrução
NativeAA=AA nativo
Quality=Qualidade
Balanced=Equilibrado
Performance=Desempenho
FrameGeneration=Geração de fotogramas
Music=Música
Effects=Efeitos
Ambience=Ambiente
GameInfo=Informações do jogo
Language=Idioma do jogo
InterfaceFont=Tipo de letra da interface
DamageFont=Tipo de letra do dano
FontScale=Escala do tipo de letra
DamageTextScale=Escala do texto de dano
UseSdfFont=Usar renderização de tipos SDF
ShowShopNames=Mostrar nomes das lojas
ShowMobInfo=Mostrar informações dos monstros
Apply=APLICAR
Cancel=CANCELAR
Reset=REPOR
Ready=Pronto
Unsaved=As alterações ainda não foram aplicadas
Saved=Configuração guardada com sucesso
RestartHint=As alterações serão ativadas no próximo arranque do cliente.
LoadError=Não foi possível ler a configuração: {0}
SaveError=Não foi possível guardar a configuração: {0}
GameRunning=Fecha todos os clientes JALBERA antes de aplicar alterações.
ResetDone=Valores predefinidos carregados. Prime APLICAR para guardar.
ConfigMissing=Será criado um novo perfil de configuração.
Enable=Ativar
FrameGenerationHint=Disponível com AMD FSR 3.1 e o renderizador DirectX 12 ou Automático.
UnsavedClose=Guardar as alterações antes de fechar? Sim guarda, Não descarta-as e Cancelar volta às definições."),
        ["pl"] = Parse(@"AppTitle=JALBERA — Konfiguracja klienta
Configurator=KONFIGURACJA KLIENTA
Version=wersja 1.0
Display=Ogólne
Graphics=Wydajność
Audio=Dźwięk
Interface=Interfejs
DisplaySubtitle=Język, ekran i reakcja kamery
GraphicsSubtitle=Ustawienia grafiki, limit FPS i rekonstrukcja DirectX
AudioSubtitle=Ogólne poziomy dźwięku klienta
InterfaceSubtitle=Czcionki i informacje w grze
Renderer=Renderer
Automatic=Automatyczny
DirectX11=DirectX 11
DirectX12=DirectX 12
D3D12Available=DirectX 12 jest dostępny w tym systemie
D3D12Unavailable=DirectX 12 nie jest dostępny w tym systemie
Resolution=Rozdzielczość
RefreshRate=Częstotliwość odświeżania
DisplayMode=Tryb ekranu
Windowed=Okno
Fullscreen=Pełny ekran
FpsLimit=Limit FPS
Unlimited=Bez limitu
SoftwareCursor=Kursor programowy (zgodność)
Fov=Pole widzenia
CameraSpeed=Szybkość kamery
Gamma=Gamma
GraphicsPreset=Ustawienie grafiki
Classic=Klasyczny
Low=Niskie
Medium=Średnie
Maximum=Maksymalne
PresetClassicDesc=Zoptymalizowany klasyczny wygląd z podstawowymi dynamicznymi cieniami i minimalnym kosztem grafiki.
PresetLowDesc=Lekka klasyczna jakość z podstawowymi cieniami i mniejszą liczbą efektów.
PresetMediumDesc=Równowaga cieni, wody, pogody i zaawansowanych materiałów.
PresetMaximumDesc=Maksymalna jakość z odbiciami, dynamiczną trawą i terenem 4K.
Reconstruction=Rekonstrukcja obrazu
Native=Natywna
Fsr31=AMD FSR 3.1
ReconstructionQuality=Jakość rekonstrukcji
NativeAA=Natywne AA
Quality=Jakość
Balanced=Zrównoważona
Performance=Wydajność
FrameGeneration=Generowanie klatek
Music=Muzyka
Effects=Efekty
Ambience=Otoczenie
GameInfo=Informacje w grze
Language=Język gry
InterfaceFont=Czcionka interfejsu
DamageFont=Czcionka obrażeń
FontScale=Skala czcionki
DamageTextScale=Skala tekstu obrażeń
UseSdfFont=Użyj renderowania czcionek SDF
ShowShopNames=Pokazuj nazwy sklepów
ShowMobInfo=Pokazuj informacje o potworach
Apply=ZASTOSUJ
Cancel=ANULUJ
Reset=RESETUJ
Ready=Gotowe
Unsaved=Zmiany nie zostały jeszcze zastosowane
Saved=Konfiguracja została zapisana
RestartHint=Zmiany zaczną działać przy następnym uruchomieniu klienta.
LoadError=Nie można odczytać konfiguracji: {0}
SaveError=Nie można zapisać konfiguracji: {0}
GameRunning=Zamknij wszystkie klienty JALBERA przed zastosowaniem zmian.
ResetDone=Wczytano wartości domyślne. Naciśnij ZASTOSUJ, aby zapisać.
ConfigMissing=Zostanie utworzony nowy profil konfiguracji.
Enable=Włącz
FrameGenerationHint=Dostępne z AMD FSR 3.1 oraz rendererem DirectX 12 lub Automatycznym.
UnsavedClose=Zapisać zmiany przed zamknięciem? Tak zapisuje, Nie odrzuca zmiany, Anuluj wraca do ustawień."),
        ["fr"] = Parse(@"AppTitle=JALBERA — Configuration du client
Configurator=CONFIGURATION DU CLIENT
Version=version 1.0
Display=Général
Graphics=Performances
Audio=Audio
Interface=Interface
DisplaySubtitle=Langue, affichage et réponse de la caméra
GraphicsSubtitle=Préréglages, limite FPS et reconstruction DirectX
AudioSubtitle=Niveaux audio généraux du client
InterfaceSubtitle=Polices et informations du jeu
Renderer=Moteur de rendu
Automatic=Automatique
DirectX11=DirectX 11
DirectX12=DirectX 12
D3D12Available=DirectX 12 est disponible sur ce système
D3D12Unavailable=DirectX 12 n'est pas disponible sur ce système
Resolution=Résolution
RefreshRate=Fréquence d'actualisation
DisplayMode=Mode d'affichage
Windowed=Fenêtré
Fullscreen=Plein écran
FpsLimit=Limite de FPS
Unlimited=Illimité
SoftwareCursor=Curseur logiciel (compatibilité)
Fov=Champ de vision
CameraSpeed=Vitesse de la caméra
Gamma=Gamma
GraphicsPreset=Préréglage graphique
Classic=Classique
Low=Faible
Medium=Moyen
Maximum=Maximum
PresetClassicDesc=Rendu classique optimisé, avec des ombres dynamiques essentielles et un coût graphique minimal.
PresetLowDesc=Qualité classique légère avec ombres essentielles et effets réduits.
PresetMediumDesc=Équilibre les ombres, l'eau, la météo et les matériaux avancés.
PresetMaximumDesc=Fidélité maximale avec reflets, herbe dynamique et terrain 4K.
Reconstruction=Reconstruction d'image
Native=Native
Fsr31=AMD FSR 3.1
ReconstructionQuality=Qualité de reconstruction
NativeAA=AA natif
Quality=Qualité
Balanced=Équilibrée
Performance=Performances
FrameGeneration=Génération d'images
Music=Musique
Effects=Effets
Ambience=Ambiance
GameInfo=Informations du jeu
Language=Langue du jeu
InterfaceFont=Police de l'interface
DamageFont=Police des dégâts
FontScale=Échelle de police
DamageTextScale=Échelle du texte des dégâts
UseSdfFont=Utiliser le rendu de police SDF
ShowShopNames=Afficher les noms des boutiques
ShowMobInfo=Afficher les informations des monstres
Apply=APPLIQUER
Cancel=ANNULER
Reset=RÉINITIALISER
Ready=Prêt
Unsaved=Les modifications ne sont pas encore appliquées
Saved=Configuration enregistrée avec succès
RestartHint=Les modifications seront actives au prochain démarrage du client.
LoadError=Impossible de lire la configuration : {0}
SaveError=Impossible d'enregistrer la configuration : {0}
GameRunning=Fermez tous les clients JALBERA avant d'appliquer les modifications.
ResetDone=Valeurs par défaut chargées. Appuyez sur APPLIQUER pour enregistrer.
ConfigMissing=Un nouveau profil de configuration sera créé.
Enable=Activer
FrameGenerationHint=Disponible avec AMD FSR 3.1 et le moteur de rendu DirectX 12 ou Automatique.
UnsavedClose=Enregistrer les modifications avant de fermer ? Oui enregistre, Non les abandonne et Annuler revient aux paramètres."),
        ["hu"] = Parse(@"AppTitle=JALBERA — Kliensbeállítások
Configurator=KLIENSBEÁLLÍTÁSOK
Version=1.0 verzió
Display=Általános
Graphics=Teljesítmény
Audio=Hang
Interface=Felület
DisplaySubtitle=Nyelv, kijelző és kamerareakció
GraphicsSubtitle=Profilok, FPS-korlát és DirectX-rekonstrukció
AudioSubtitle=A kliens általános hangereje
InterfaceSubtitle=Betűtípusok és játékinformációk
Renderer=Renderelő
Automatic=Automatikus
DirectX11=DirectX 11
DirectX12=DirectX 12
D3D12Available=A DirectX 12 elérhető ezen a rendszeren
D3D12Unavailable=A DirectX 12 nem érhető el ezen a rendszeren
Resolution=Felbontás
RefreshRate=Frissítési gyakoriság
DisplayMode=Képernyőmód
Windowed=Ablakos
Fullscreen=Teljes képernyő
FpsLimit=FPS-korlát
Unlimited=Korlátlan
SoftwareCursor=Szoftveres kurzor (kompatibilitás)
Fov=Látómező
CameraSpeed=Kamerasebesség
Gamma=Gamma
GraphicsPreset=Grafikai profil
Classic=Klasszikus
Low=Alacsony
Medium=Közepes
Maximum=Maximális
PresetClassicDesc=Optimalizált klasszikus megjelenés alapvető dinamikus árnyékokkal és minimális grafikai terheléssel.
PresetLowDesc=Könnyű klasszikus minőség alapvető árnyékokkal és kevesebb effektussal.
PresetMediumDesc=Kiegyensúlyozott árnyékok, víz, időjárás és fejlett anyagok.
PresetMaximumDesc=Maximális részletesség tükröződésekkel, dinamikus fűvel és 4K tereppel.
Reconstruction=Képrekonstrukció
Native=Natív
Fsr31=AMD FSR 3.1
ReconstructionQuality=Rekonstrukció minősége
NativeAA=Natív AA
Quality=Minőség
Balanced=Kiegyensúlyozott
Performance=Teljesítmény
FrameGeneration=Képkockagenerálás
Music=Zene
Effects=Effektek
Ambience=Környezeti hang
GameInfo=Játékinformációk
Language=Játék nyelve
InterfaceFont=Felület betűtípusa
DamageFont=Sebzés betűtípusa
FontScale=Betűméret skálája
DamageTextScale=Sebzésszöveg skálája
UseSdfFont=SDF betűrenderelés használata
ShowShopNames=Boltnevek megjelenítése
ShowMobInfo=Szörnyinformációk megjelenítése
Apply=ALKALMAZ
Cancel=MÉGSE
Reset=ALAPHELYZET
Ready=Kész
Unsaved=A módosítások még nincsenek alkalmazva
Saved=A konfiguráció sikeresen mentve
RestartHint=A módosítások a kliens következő indításakor lépnek életbe.
LoadError=A konfiguráció nem olvasható: {0}
SaveError=A konfiguráció nem menthető: {0}
GameRunning=A módosítások alkalmazása előtt zárj be minden JALBERA klienst.
ResetDone=Az alapértékek betöltve. Mentéshez nyomd meg az ALKALMAZ gombot.
ConfigMissing=Új konfigurációs profil lesz létrehozva.
Enable=Bekapcsolás
FrameGenerationHint=AMD FSR 3.1 és DirectX 12 vagy Automatikus megjelenítő mellett érhető el.
UnsavedClose=Mentés bezárás előtt? Az Igen ment, a Nem elveti a módosításokat, a Mégse visszatér a beállításokhoz.")};

    /// <summary>
    /// Accepts a code in any letter case because ContainsKey uses the dictionary's case-insensitive
    /// comparer, then stores it lower-cased so CurrentCode has one spelling per language. An
    /// unknown code such as "xx" selects English rather than keeping the previous language. A null
    /// code makes ContainsKey throw ArgumentNullException before the assignment, so CurrentCode
    /// keeps its old value.
    /// </summary>
    public static void SetLanguage(string code) =>
        CurrentCode = Tables.ContainsKey(code) ? code.ToLowerInvariant() : "en";

    /// <summary>
    /// Looks up display text for a key in the current language. Keys match case-insensitively
    /// because of the comparer Parse gives each table, so "apply" finds "Apply". The only templates
    /// with placeholders are LoadError and SaveError, and each expects one argument at index 0.
    /// </summary>
    public static string Get(string key, params object[] args)
    {
        // Looks in the current language first, then in English, and finally returns the key
        // unchanged. A missing key therefore never throws; it appears on screen as its own name.
        // Example: with CurrentCode "de", Get("Saved") gives "Konfiguration erfolgreich
        // gespeichert", and Get("NoSuchKey") gives "NoSuchKey". Because all tables share one key
        // set when ValidateCoverage passes, the English step only matters when that check would
        // fail.
        var value = Tables[CurrentCode].TryGetValue(key, out var localized) ? localized :
            Tables["en"].TryGetValue(key, out var fallback) ? fallback : key;
        // With no arguments the text is returned as stored, so Get("LoadError") yields the
        // template with a literal {0} still in it. With arguments, string.Format fills the
        // placeholders: Get("SaveError", "access denied") in English gives "Unable to save the
        // configuration: access denied". Extra arguments are ignored. A placeholder index with no
        // matching argument, or an unescaped brace in a value, makes string.Format throw
        // FormatException.
        return args.Length == 0 ? value : string.Format(value, args);
    }

    /// <summary>
    /// Returns true only when every language table has exactly the English key set and there are
    /// exactly ten tables. Because Get falls back to English, a missing translation would otherwise
    /// show up only as English text inside another language's UI. On failure the message names the
    /// first table found to differ.
    /// </summary>
    public static bool ValidateCoverage(out string message)
    {
        // Sorting both sides makes the comparison independent of the order in which keys were
        // written in each literal. The same default comparer sorts every array, so two equal key
        // sets always produce equal sequences.
        var expected = Tables["en"].Keys.OrderBy(static x => x).ToArray();
        // The English table is visited too and always matches itself. When several tables differ,
        // dictionary enumeration order decides which language is reported, and only that one is
        // named.
        foreach (var (code, table) in Tables)
        {
            // These are the keys exactly as Parse read them from the literal, with their original
            // casing, even though lookups ignore case.
            var actual = table.Keys.OrderBy(static x => x).ToArray();
            // SequenceEqual uses ordinal, case-sensitive string equality. A key written "apply" in
            // one table and "Apply" in English therefore counts as a mismatch here, even though
            // Get would find both. A missing or extra key changes the array length or alignment
            // and also fails.
            if (!expected.SequenceEqual(actual))
            {
                // The language code is appended as stored in Tables, for example "Localization
                // coverage mismatch for pl".
                message = "Localization coverage mismatch for " + code;
                // Returns at the first mismatch, so later tables are not checked and at most one
                // language is reported per call.
                return false;
            }
        }
        // Reached only when every table matched English. The message is set here whatever the
        // table count checked on the next line turns out to be.
        message = "Localization coverage complete";
        // Also requires exactly ten tables, the number of languages built into Tables above: it,
        // en, de, ro, es, tr, pt, pl, fr and hu. Adding or removing a language means changing this
        // count. Otherwise the method returns false while the message still reads complete.
        return Tables.Count == 10;
    }

    /// <summary>
    /// Turns a block of key=value lines into a case-insensitive dictionary. It runs from the Tables
    /// initialiser during type initialisation, so it must not read Tables, which is still null at
    /// that point.
    /// </summary>
    private static Dictionary<string, string> Parse(string source)
    {
        // This OrdinalIgnoreCase comparer is what makes key lookups in Get case-insensitive within
        // each table.
        var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        // Splitting on '\n' handles both LF and CRLF line endings, since a verbatim literal keeps
        // whichever endings the source file uses. RemoveEmptyEntries drops truly empty lines
        // between pairs. A line holding only '\r' survives the split and is skipped further down.
        foreach (var line in source.Split('\n', StringSplitOptions.RemoveEmptyEntries))
        {
            // Strips the '\r' left by CRLF endings so that values such as "Ready" don't end in a
            // hidden carriage return. Spaces and tabs are kept on both sides of the key and the
            // value.
            var text = line.TrimEnd('\r');
            // Only the first '=' splits the line, so a value may itself contain '=' characters.
            var separator = text.IndexOf('=');
            // separator > 0 skips lines with no '=' (IndexOf returns -1) and lines that begin with
            // '=' (an empty key), including the empty text left after trimming a lone '\r'.
            // Indexer assignment lets a duplicated key keep its last value instead of throwing as
            // Dictionary.Add would. Example: "Apply=APPLY" gives separator 5, key "Apply" and
            // value "APPLY".
            if (separator > 0) result[text[..separator]] = text[(separator + 1)..];
        }
        // Each dictionary is reachable only through Tables. After construction, Get and
        // ValidateCoverage only read it and never modify it.
        return result;
    }
}
