using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Desktop {
  /// <summary>
  /// The tray balloon for a new message. A click opens the thread for its recipient and closes the
  /// balloon.
  /// </summary>
  internal class NotificationBubble : UserControl {
    public string ObjectId { get; set; }
    public string MessageId { get; set; }
    public string PictureHash { get; set; }
    public string RecipientId { get; set; }
    public TextBlock NotificationTitle { get; } = new TextBlock { FontWeight = FontWeights.Bold };
    public TextBlock NotificationSnippet { get; } = new TextBlock { TextWrapping = TextWrapping.Wrap, MaxWidth = 280 };

    /// <summary>
    /// Lays the bubble out once the caller has set its values; the sender's picture comes from the
    /// web service.
    /// </summary>
    public void Init() {
      var row = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(12) };
      if (PictureHash != null) {
        var picture = new BitmapImage(new Uri(Host.WebBaseUrl + "/-/picture/" + Uri.EscapeDataString(PictureHash)));
        row.Children.Add(new Image { Source = picture, Width = 40, Height = 40, Margin = new Thickness(0, 0, 12, 0) });
      }
      var text = new StackPanel();
      text.Children.Add(NotificationTitle);
      text.Children.Add(NotificationSnippet);
      row.Children.Add(text);
      Content = new Border {
        Child = row, Background = Brushes.White, BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1)
      };
      MouseLeftButtonUp += (sender, e) => {
        ApplicationController.Instance.OpenChatMole(RecipientId, ObjectId, null, MessageId);
        ApplicationController.Instance.DismissNotificationsFor(ObjectId);
      };
    }
  }
}
