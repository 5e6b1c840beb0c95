using System.Collections.Generic;

namespace pelbeVo
{
    /// <summary>
    /// An order of one product, from its confirmation to the checkout: quantity, gift wrap,
    /// shipping option, address and payment. Without a product, the sample's product is ordered.
    /// </summary>
    public class OrderConfirmationViewModel : ObservableObject
    {
        int _quantity = 1;
        ShippingOption _optionSelected;

        public OrderConfirmationViewModel(FlowProductData product)
        {
            SampleData.Load(this);
            Product = product ?? Product;
        }

        public FlowProductData Product { get; set; }

        public int Quantity
        {
            get => _quantity;
            set
            {
                if (SetProperty(ref _quantity, value))
                {
                    OnPropertyChanged(nameof(Subtotal));
                    OnPropertyChanged(nameof(Total));
                }
            }
        }

        public double Subtotal => Product.Price * Quantity;

        public bool IsGift { get; set; }

        public List<ShippingOption> ShippingOptions { get; set; }

        public ShippingOption OptionSelected
        {
            get => _optionSelected;
            set
            {
                if (SetProperty(ref _optionSelected, value))
                {
                    OnPropertyChanged(nameof(Total));
                }
            }
        }

        public double Total => Subtotal + (OptionSelected?.Description ?? 0);

        public string ShippingAddress { get; set; }

        public string PaymentMethod { get; set; }

        public class ShippingOption
        {
            public string Option { get; set; }

            /// <summary>
            /// The option's cost, which the checkout shows after its name.
            /// </summary>
            public double Description { get; set; }
        }
    }
}
